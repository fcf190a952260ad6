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
        // Type 0 shows a picture from the card on the background image; type 1 sets a skybox and hides the picture.
        if (type == 0)
        {
            A_Game_Loop.persistant.background_image.sprite = Resources.Load(ModelCard.background_sprite_name[index], typeof(Sprite)) as Sprite;
            A_Game_Loop.persistant.background_image.enabled = true;
        }
        if (type == 1)
        {
            RenderSettings.skybox = Resources.Load(ModelCard.background_material_name[index], typeof(Material)) as Material;
            A_Game_Loop.persistant.background_image.enabled = false;
        }
    }

}
