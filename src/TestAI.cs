using UnityEngine;
using DG.Tweening;

public class TestAI : MonoBehaviour
{
    private GameObject mGameObject;
    // Start is called before the first frame update
    void Start()
    {
        mGameObject = GameObject.Find("Sphere");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mGameObject.transform.DOMove(new Vector3(Random.Range(-2, 2), Random.Range(-2, 2), 0f), 2);
        }
    }
}
