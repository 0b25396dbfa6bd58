/*
 * MonoBehaviour that carries one untyped Data value that any caller can set or read.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
///  所有脚本的基类
/// </summary>
namespace RENLAVO
{
	public class DDScript : MonoBehaviour
	{
		public object Data { get; set; }
	}
}
