/*
 * Every frame, refreshes the HUD from World_master: depth in metres, broken block count, combo and
 * life bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class p_count : MonoBehaviour
{
    public Text P_count;
    public Text P_count2;
    public Text P_count3;
    public Image Life;
    public static int PC;
    // Use this for initialization

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //小数点切り上げ
        int metres = Mathf.CeilToInt(Mathf.Abs(World_master.Depth) / 10f);
        // Depth becomes metres by dividing by 10 and rounding up: -123 gives 12.3, shown as 13m.
        P_count.text = metres.ToString() + "m";
        P_count2.text = "B=" + World_master.blokenblocks.ToString();
        // Combo text shows only from 2 upward; otherwise it is cleared.
        if (World_master.combo > 1)
        {
            P_count3.text = World_master.combo.ToString() + "COMBO";
        }
        else
        {
            P_count3.text = null;
        }
        // fillAmount takes 0 to 1, so a Life of 50 fills half the bar.
        Life.fillAmount = World_master.Life / 100f;
        //　画面に表示
    }
}
