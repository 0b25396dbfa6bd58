/*
 * ExecuteInEditMode makes Awake run in the editor, where it renames the object to
 * "DDGameShowPageAd" outside play mode; at run time it does nothing.
 */
using UnityEngine;

namespace RENLAVO
{
    [ExecuteInEditMode]
    public class DDGameShowPageAd : MonoBehaviour
    {
        private void Awake()
        {

            if (!Application.isPlaying && gameObject.name != "DDGameShowPageAd")
            {
                gameObject.name = "DDGameShowPageAd";

            }

        }

        private void Start()
        {
        }
    }//class
}//namespace DD
