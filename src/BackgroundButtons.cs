using UnityEngine;
using UnityEngine.UI;

public class BackgroundButtons : MonoBehaviour
{
    public int background_type;
    public int background_index;

    // Start is called before the first frame update
    void Start()
    {
        Button btn = this.gameObject.GetComponent<Button>();
        // Only objects whose name contains "btn_background_select" get the listener.
        if (btn.name.Contains("btn_background_select"))
        {
            // The lambda reads the fields when clicked, so later Inspector or script changes to
            // type and index still take effect.
            btn.onClick.AddListener(() => { select_background(background_type, background_index); });
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void select_background(int type, int index)
    {   
        
    }

}
