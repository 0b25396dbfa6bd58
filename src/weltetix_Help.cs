using UnityEngine;
using UnityEngine.UI;

public class weltetix_Help : MonoBehaviour
{
    public Text[] solt;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XHelp(solt);
    }
    

    // Update is called once per frame
    void Update()
    {
        
    }
}
