/*
 * Shows the end-of-run result. Start copies the static score left by GameManager into a local
 * field and prints it; Update then picks one of six bands by that score, turns on that band's
 * overlay and sets the speech text. The buttons either quit or reload GameScene, whose Start
 * resets the score.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LastManager : MonoBehaviour
{
    // パネル操作
    private float ClearRitu;
    public GameObject HukidasiText;
    public GameObject NumberText;
    public GameObject Filter;
    public GameObject Filternext;
    public GameObject Filterthird;
    public GameObject Filterfourth;
    public GameObject Filterfifth;
    public GameObject Filtersix;
    public GameObject RetryButton;
    public GameObject EndButton;
    // Start is called before the first frame update
    void Start()
    {
        ClearRitu = GameManager.ClearRitu;
        NumberText.GetComponent<Text>().text = ClearRitu.ToString();
    }


    void Update()
    {
        // The bands are 100 and up, 81 to 99, 61 to 80, 41 to 60, 21 to 40, and everything else;
        // GameManager adds only whole numbers, so e.g. 72 lands in the third band and 20 in the
        // last. This runs every frame, setting the same overlay and text again.
        if(ClearRitu >= 100){
            Filter.SetActive(true);
            DisplayMessage("僕たちのために掃除を手伝ってくれてありがとう");
        } else if(ClearRitu <= 99 && ClearRitu >= 81){
            Filternext.SetActive(true);
            DisplayMessage("あと少し…100％を目指してみよう");
        } else if (ClearRitu <= 80 && ClearRitu >= 61){
            Filterthird.SetActive(true);
            DisplayMessage("まだまだごみが処理できていないようだね");
        } else if (ClearRitu <= 60 && ClearRitu >= 41){
            Filterfourth.SetActive(true);
            DisplayMessage("どこがダメだったか、チェックしてリトライしてみよう");
        } else if (ClearRitu <= 40 && ClearRitu >= 21){
            Filterfifth.SetActive(true);
            DisplayMessage("少しきれいになったけどまだまだ汚いね");
        } else {
            Filtersix.SetActive(true);
            DisplayMessage("まだまだこれから！もし悔しかったらリトライしてみよう");
        }
    }
        
    void DisplayMessage(string mes)
    {
        HukidasiText.GetComponent<Text>().text = mes;
    }

    public void PushEndButton()
    {
        // Has no effect when run inside the Unity editor.
        Application.Quit();
    }

    public void PushRetryButton()
    {
        SceneManager.LoadScene("GameScene");
    }

}
