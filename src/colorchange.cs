using UnityEngine;


//シーンが切り替わるときだけ使える画面遷移演出
public class colorchange : MonoBehaviour
{
    //使用する色データの配列
    public Color[] color;
    //使用する色
    private Color color1;

    // 使用する色
    private Color color2 = Color.black;
    /// <summary>
    /// Elapsed seconds since start; fade clamps it to 0..1 so the fade ends after one second.
    /// </summary>
    float elapsed;
    float fade;

    // Use this for initialization
    void Start()
    {
        //使用する色用の乱数
        color1 = color[Random.Range(0, color.Length)];
        //パーティクル用Quadオブジェクト削除
        Destroy(gameObject, 2);
    }
    // Update is called once per frame
    void Update()
    {
        elapsed += Time.deltaTime;
        fade = Mathf.Clamp(elapsed, 0, 1);
        //色場所
        Camera.main.backgroundColor = Color.Lerp(color1, color2, fade);
        Debug.Log(fade);
    }
}
