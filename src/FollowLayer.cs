/*
 * Calls the DD extension ddexSetLayer把父Layer赋给本对象及其子孙 once, when the object starts.
 */
using UnityEngine;
using RENLAVO;

public class FollowLayer : MonoBehaviour
{
    void Start()
    {
        gameObject.ddexSetLayer把父Layer赋给本对象及其子孙();
    }

    void Update()
    {

    }
}
