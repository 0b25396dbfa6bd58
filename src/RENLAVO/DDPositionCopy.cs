/*
 * Takes the position another object's DDPositionInterface component computes and adds this
 * object's offsets divided by 100. With no source it returns zero; a source lacking that component
 * logs an error and returns zero.
 */
using UnityEngine;

namespace RENLAVO
{
[ExecuteInEditMode]
public class DDPositionCopy : DDPositionInterface
{
	public GameObject fromGameObject;


	[Header("偏移量")]
	public float offsetX;
	public float offsetY;

	override public Vector3 GetComputePositionDivice100(){
		if(fromGameObject){
			var t = fromGameObject.GetComponent<DDPositionInterface>();
			if(!t){
				Debug.LogError("GameObject必须具有DDPositionInterface子类组件",fromGameObject);
				return Vector3.zero;
			}

			var pos = t.GetComputePositionDivice100();
			return pos+ new Vector3(offsetX,offsetY,0)/100;
        }
        return Vector3.zero;
	}
}
}
