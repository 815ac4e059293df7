/*
 * Handles the title scene. The start button loads GameScene, and the explanation buttons step
 * through the panels in a fixed order, each hiding the current panel and showing the next: title,
 * two story screens, then the instructions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleManager : MonoBehaviour
{
    // パネル操作
    public GameObject TitleScreen;
    public GameObject StoryScreen;
    public GameObject StoryScreen2;
    public GameObject SetumeiScreen;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PushStartButton()
    {
        SceneManager.LoadScene("GameScene");
    }
    public void PushSetumeiButton()
    {
        TitleScreen.SetActive(false);
        StoryScreen.SetActive(true);
    }

    public void PushNextButton()
    {
        StoryScreen.SetActive(false);
        StoryScreen2.SetActive(true);
    }

    public void PushGamenSetumeiButton()
    {
        StoryScreen2.SetActive(false);
        SetumeiScreen.SetActive(true);
    }
}   
