/*
 * Runs the sorting round. The player clicks an item on one of four walls and reads its message,
 * then picks one of three handlers (Recycle, Reuse, Trust). The handler adds that item's points to
 * the shared static ClearRitu, hides the item and counts it off. The item click must come first,
 * because it stores the item's number in answer, and the handlers switch on that number. Once
 * three items on a wall are handled, Update shows the next-wall button, or the end button on the
 * last wall; a frame-counted timer or a score of 100 also ends the round, and LastManager reads
 * ClearRitu after the scene change.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Wall numbers run 1 to 4 in play order. wallNo is compared against them with &lt; and ==, and
    /// DisplayWall turns each one into a panel offset of -1000 per step, so the numbers must stay
    /// consecutive.
    /// </summary>
    public const int WALL_HOUSE = 1;
    public const int WALL_DOURO = 2;
    public const int WALL_UMI = 3;
    public const int WALL_SANTYO = 4;

    // ここにグローバル変数として、現在のごみアイテムの状態と名前を受け取る変数を置く
    public static float ClearRitu;
    /// <summary>
    /// Items still to be handled on the current wall. Start and PushButtonnext set it to 3, each of
    /// the three handlers subtracts one, and Update treats 0 as the wall being done.
    /// </summary>
    public int item;
    /// <summary>
    /// Number of the item whose message is open, 1 to 12, set by the item buttons and read by the
    /// three handlers to choose the points and the button to hide, so a handler must follow an item
    /// click.
    /// </summary>
    public int answer;

    // ここにプライベート変数?を置く
    int basetime = 2700;
    /// <summary>
    /// basetime counts frames left, starting at 2700, and time is the whole seconds derived from it
    /// at 60 frames each: 2700 / 60 = 45 at the start, and time first reaches 0 when basetime drops
    /// to 59, after 2641 frames.
    /// </summary>
    int time;
    // ここに他から参照されるオブジェクトを置く
    public GameObject Timer;                    // 時間制限
    public GameObject panelWalls;               // ゲーム画面のスライド
    public GameObject ButtonMessage;            // ごみのメッセージの大元
    public GameObject ButtonMessageText;        // ごみのメッセージのテキスト
    public GameObject currentscore;             // クリア率の表示
    public GameObject Filter;                   // 画面操作禁止のためのやつ
    public GameObject Buttonnext;               // 次のステージに進むためのボタン
    public GameObject StageEndButton;           // ゲームを終えるときのボタン

    // ここからごみアイテムのボタンです。ここの書き方は他の文を参考にしてください。
    public GameObject ButtonRecycle;
    public GameObject ButtonReuse;
    public GameObject ButtonTrust;

    public GameObject gyunyu;   //イメージ生成用
    public GameObject tessyu;   //イメージ生成用
    public GameObject resheet;  //イメージ生成用
    public GameObject otiba;    //イメージ生成用
    public GameObject huton;    //イメージ生成用
    public GameObject sitai;    //イメージ生成用
    public GameObject ryuboku;  //イメージ生成用
    public GameObject touki;    //イメージ生成用
    public GameObject kinzoku;  //イメージ生成用
    public GameObject kami;     //イメージ生成用
    public GameObject akikan;   //イメージ生成用
    public GameObject nama;     //イメージ生成用

    public GameObject Buttongyunyu;     //ボタン
    public GameObject Buttontessyu;
    public GameObject Buttonresheet;
    public GameObject Buttonotiba;
    public GameObject Buttonhuton;
    public GameObject Buttonsitai;
    public GameObject Buttonryuboku;
    public GameObject Buttontouki;
    public GameObject Buttonkinzoku;
    public GameObject Buttonkami;
    public GameObject Buttonakikan;
    public GameObject Buttonnama;

    // ここからローカル変数(Startメソッド、Update関数とかがまたがって参照して、他のクラスから参照されないもの専用)
    int wallNo;

    // 主にゲームの初期化処理？（始めに変数などを設定しておけるという認識）
    // ここではゲームの始まりなので始まり入れる意味はない
    void Start()
    {
        // 何秒で画面を切り替えるか？
        Application.targetFrameRate = 60;
        // ClearRitu is static, so it keeps its value when LastManager reloads GameScene for a
        // retry; resetting it here, together with wallNo and item, is what starts each run from
        // zero on the first wall.
        wallNo = WALL_HOUSE;
        // 合計クリア率はここでスコアを始まりに戻しておこう
        ClearRitu = 0;
        item = 3;
        answer = 0;
    }

    // 始めに処理されたあとに、ループで処理され続けるやつ
    void Update()
    {
        // item reaches 0 after the third handler on a wall; walls 1 to 3 then get the next-wall
        // button and wall 4 the end button. Both checks run every frame, so the button stays shown
        // until it is pressed.
        if(wallNo < WALL_SANTYO && item == 0){
            Buttonnext.SetActive(true);
        } else if (wallNo == WALL_SANTYO && item == 0){
            StageEndButton.SetActive(true);
        }

        // The timer counts frames, not elapsed time: with targetFrameRate at 60 it is about one
        // second per 60 updates, but a slower frame rate stretches the round.
        time = basetime / 60;
        // Refreshes the label only on whole-second frames, e.g. basetime 2700, 2640 and 2580 show
        // 45, 44 and 43.
        if (basetime % 60 == 0)
        {
            ShowTimer();
        }
        basetime--;
        // ShowTimer, called above on whole-second frames, caps ClearRitu at 100. A score that
        // passes 100 therefore ends the round on the next whole-second frame, when it is pulled
        // back to exactly 100 just before this check.
        if(time == 0 || ClearRitu == 100){
            SceneManager.LoadScene("LastScene");
        }
        // A score above 100 is not shown until ShowTimer caps it.
        if(ClearRitu <= 100){
            ShowScore();
        }
    }

    // タイマーを表示するためのメソッド (参照なし)
    public void ShowTimer()
    {
        // time was computed in Update just before this call, so the label shows the seconds for
        // the current basetime.
        Timer.GetComponent<Text>().text = time.ToString();
        if (ClearRitu >= 100)
        {
            ClearRitu = 100;
        }
    }

    // クリア率を表示するためのメソッド(参照なし)
    public void ShowScore()
    {
        currentscore.GetComponent<Text>().text = ClearRitu.ToString();
    }


    // ごみのメッセージを表示するためのメソッド(参照あり)
    public void DisplayMessage(string mes)
    {
        // Called by every item button with its fixed message; the caller shows ButtonMessage
        // itself, not this method.
        ButtonMessageText.GetComponent<Text>().text = mes;
    }


    // リサイクルボタンを押したとき
    public void PushButtonRecycle()
    {
        // Points here by item number: 1 and 2 give 8, 5 gives 4, 8 to 10 give 9, 11 gives 8, and
        // 3, 4, 6, 7 and any other number give none. Every branch hides the message and that
        // item's button and takes one off item, which is how Update learns the wall is done.
        if (answer == 1)
        {
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttongyunyu.SetActive(false);
            item--;
        } else if (answer == 2){
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttontessyu.SetActive(false);
            item--;
        } else if (answer == 3){
            ButtonMessage.SetActive(false);
            Buttonresheet.SetActive(false);
            item--;
        } else if (answer == 4){
            ButtonMessage.SetActive(false);
            Buttonotiba.SetActive(false);
            item--;
        } else if (answer == 5){
            ClearRitu += 4;
            ButtonMessage.SetActive(false);
            Buttonhuton.SetActive(false);
            item--;
        } else if (answer == 6){
            ButtonMessage.SetActive(false);
            Buttonsitai.SetActive(false);
            item--;
        } else if (answer == 7){
            ButtonMessage.SetActive(false);
            Buttonryuboku.SetActive(false);
            item--;
        } else if (answer == 8){
            ClearRitu += 9;
            ButtonMessage.SetActive(false);
            Buttontouki.SetActive(false);
            item--;
        } else if (answer == 9){
            ClearRitu += 9;
            ButtonMessage.SetActive(false);
            Buttonkinzoku.SetActive(false);
            item--;
        } else if (answer == 10){
            ClearRitu += 9;
            ButtonMessage.SetActive(false);
            Buttonkami.SetActive(false);
            item--;
        } else if (answer == 11){
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttonakikan.SetActive(false);
            item--;
        } else {
            // The else covers every answer outside 1 to 11; the only other value an item button
            // sets is 12, from PushButtonnama.
            ButtonMessage.SetActive(false);
            Buttonnama.SetActive(false);
            item--;
        }
        // Hiding the filter gives input back to the wall. Hiding all twelve images clears
        // whichever one the item button showed, without a lookup on answer.
        Filter.SetActive(false);
        // 背景からごみを消すメソッド
        gyunyu.SetActive(false);
        resheet.SetActive(false);
        sitai.SetActive(false);
        otiba.SetActive(false);
        tessyu.SetActive(false);
        nama.SetActive(false);
        akikan.SetActive(false);
        touki.SetActive(false);
        kinzoku.SetActive(false);
        ryuboku.SetActive(false);
        kami.SetActive(false);
        huton.SetActive(false);
    }
    /// <summary>
    /// Same shape as PushButtonRecycle with a different point table: 1 and 2 give 4, 5 and 10 give
    /// 8, 7 gives 9, and every other number gives none. For example, answer 5 earns 4 under Recycle
    /// but 8 here, so the chosen handler decides the score.
    /// </summary>
    public void PushButtonReuse()
    {
        if (answer == 1)
        {
            ClearRitu += 4;
            ButtonMessage.SetActive(false);
            Buttongyunyu.SetActive(false);
            item--;
        } else if (answer == 2){
            ClearRitu += 4;
            ButtonMessage.SetActive(false);
            Buttontessyu.SetActive(false);
            item--;
        } else if (answer == 3){
            ButtonMessage.SetActive(false);
            Buttonresheet.SetActive(false);
            item--;
        } else if (answer == 4){
            ButtonMessage.SetActive(false);
            Buttonotiba.SetActive(false);
            item--;
        } else if (answer == 5){
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttonhuton.SetActive(false);
            item--;
        } else if (answer == 6){
            ButtonMessage.SetActive(false);
            Buttonsitai.SetActive(false);
            item--;
        } else if (answer == 7){
            ClearRitu += 9;
            ButtonMessage.SetActive(false);
            Buttonryuboku.SetActive(false);
            item--;
        } else if (answer == 8){
            ButtonMessage.SetActive(false);
            Buttontouki.SetActive(false);
            item--;
        } else if (answer == 9){
            ButtonMessage.SetActive(false);
            Buttonkinzoku.SetActive(false);
            item--;
        } else if (answer == 10){
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttonkami.SetActive(false);
            item--;
        } else if (answer == 11){
            ButtonMessage.SetActive(false);
            Buttonakikan.SetActive(false);
            item--;
        } else {
            ButtonMessage.SetActive(false);
            Buttonnama.SetActive(false);
            item--;
        }
        // 他のボタンが出ないようにする
        Filter.SetActive(false);
        // 背景からごみを消すメソッド
        gyunyu.SetActive(false);
        resheet.SetActive(false);
        sitai.SetActive(false);
        otiba.SetActive(false);
        tessyu.SetActive(false);
        nama.SetActive(false);
        akikan.SetActive(false);
        touki.SetActive(false);
        kinzoku.SetActive(false);
        ryuboku.SetActive(false);
        kami.SetActive(false);
        huton.SetActive(false);
    }

    // もどるボタンを押したときのメソッド
    public void PushButtonTrust()
    {
        // Point table here: 3 gives 9, 4 and 6 give 8, 5 and 7 give 4, any number outside 1 to 11
        // (12 from PushButtonnama) gives 9, and 1, 2 and 8 to 11 give none.
        if (answer == 1)
        {
            ButtonMessage.SetActive(false);
            Buttongyunyu.SetActive(false);
            item--;
        } else if (answer == 2){
            ButtonMessage.SetActive(false);
            Buttontessyu.SetActive(false);
            item--;
        } else if (answer == 3){
            ClearRitu += 9;
            ButtonMessage.SetActive(false);
            Buttonresheet.SetActive(false);
            item--;
        } else if (answer == 4){
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttonotiba.SetActive(false);
            item--;
        } else if (answer == 5){
            ClearRitu += 4;
            ButtonMessage.SetActive(false);
            Buttonhuton.SetActive(false);
            item--;
        } else if (answer == 6){
            ClearRitu += 8;
            ButtonMessage.SetActive(false);
            Buttonsitai.SetActive(false);
            item--;
        } else if (answer == 7){
            ClearRitu += 4;
            ButtonMessage.SetActive(false);
            Buttonryuboku.SetActive(false);
            item--;
        } else if (answer == 8){
            ButtonMessage.SetActive(false);
            Buttontouki.SetActive(false);
            item--;
        } else if (answer == 9){
            ButtonMessage.SetActive(false);
            Buttonkinzoku.SetActive(false);
            item--;
        } else if (answer == 10){
            ButtonMessage.SetActive(false);
            Buttonkami.SetActive(false);
            item--;
        } else if (answer == 11){
            ButtonMessage.SetActive(false);
            Buttonakikan.SetActive(false);
            item--;
        } else {
            ClearRitu += 9;
            ButtonMessage.SetActive(false);
            Buttonnama.SetActive(false);
            item--;
        }
        // 他のボタンが出ないようにする
        Filter.SetActive(false);
        // 背景からごみを消すメソッド
        gyunyu.SetActive(false);
        resheet.SetActive(false);
        sitai.SetActive(false);
        otiba.SetActive(false);
        tessyu.SetActive(false);
        nama.SetActive(false);
        akikan.SetActive(false);
        touki.SetActive(false);
        kinzoku.SetActive(false);
        ryuboku.SetActive(false);
        kami.SetActive(false);
        huton.SetActive(false);
    }

    // 閉じるを押したときのメソッド
    public void PushButtonMessage()
    {
        // Closes the message without choosing a handler. item and ClearRitu are left unchanged and
        // the item's button stays shown, so the same item can be opened again.
        ButtonMessage.SetActive(false);
        // 画面操作禁止をなくすメソッド
        Filter.SetActive(false);
        // 背景からごみを消すメソッド
        gyunyu.SetActive(false);
        resheet.SetActive(false);
        sitai.SetActive(false);
        otiba.SetActive(false);
        tessyu.SetActive(false);
        nama.SetActive(false);
        akikan.SetActive(false);
        touki.SetActive(false);
        kinzoku.SetActive(false);
        ryuboku.SetActive(false);
        kami.SetActive(false);
        huton.SetActive(false);
    }

    public void PushStageEndButton()
    {
        // Loads the result scene at once; since ClearRitu is static, LastManager still reads the
        // score after the load.
        SceneManager.LoadScene("LastScene");
    }

    public void PushButtonnext()
    {
        // Steps to the next wall number, slides the panel there, then gives the new wall 3 items.
        // Update shows this button only while wallNo is below WALL_SANTYO, so pressing it while it
        // is shown leaves wallNo at most 4.
        wallNo++;
        Buttonnext.SetActive(false);
        DisplayWall();
        item = 3;
    }

    // 牛乳パック
    public void PushButtongyunyu()
    {
        // Each item button follows the same order: block other input with Filter, open the
        // message, show the item's image, set the text, then store its number in answer for the
        // handlers. gyunyu is 1, and the numbers run up to 12 for nama.
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        gyunyu.SetActive(true);
        // ごみのメッセージを表示するメソッド(テキストエリアを選択してから)
        DisplayMessage("これは空の牛乳パックだ！");
        answer = 1;
    }

    // ティッシュ箱
    public void PushButtontessyu()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        tessyu.SetActive(true);
        DisplayMessage("これはティッシュの空箱だ！");
        answer = 2;
    }

    // レシート
    public void PushButtonresheet()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        resheet.SetActive(true);
        DisplayMessage("これはレシートだ！");
        answer = 3;
    }

    // 落ち葉
    public void PushButtonotiba()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        otiba.SetActive(true);
        DisplayMessage("これは落ち葉だ！");
        answer = 4;
    }

    // 布団
    public void PushButtonhuton()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        huton.SetActive(true);
        DisplayMessage("これは布団だ！");
        answer = 5;
    }

    // 死体
    public void PushButtonsitai()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        sitai.SetActive(true);
        DisplayMessage("これは動物の死体だ！");
        answer = 6;
    }

    // 流木
    public void PushButtonRyuboku()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        ryuboku.SetActive(true);
        DisplayMessage("これは流木だ！");
        answer = 7;
    }

    // 陶器
    public void PushButtontouki()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        touki.SetActive(true);
        DisplayMessage("これは陶器の欠片だ！");
        answer = 8;
    }

    // 金属
    public void PushButtonkinzoku()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        kinzoku.SetActive(true);
        DisplayMessage("これは筒状の金属だ！");
        answer = 9;
    }

    // 紙
    public void PushButtonkami()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        kami.SetActive(true);
        DisplayMessage("これは誰かの日記の1ページ（紙）だ！");
        answer = 10;
    }

    // 空き缶
    public void PushButtonakikan()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        akikan.SetActive(true);
        DisplayMessage("これは空き缶だ！");
        answer = 11;
    }

    // 生ごみ
    public void PushButtonnama()
    {
        Filter.SetActive(true);
        ButtonMessage.SetActive(true);
        nama.SetActive(true);
        DisplayMessage("これは生ごみだ！");
        answer = 12;
    }

    void DisplayWall()
    {
        // Shifts the strip of walls left by 1000 per wall, e.g. wallNo 3 gives x = -2000; a wallNo
        // outside 1 to 4 leaves the panel where it is.
        switch (wallNo)
        {
            case WALL_HOUSE:
                panelWalls.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case WALL_DOURO:
                panelWalls.transform.localPosition = new Vector3(-1000, 0, 0);
                break;
            case WALL_UMI:
                panelWalls.transform.localPosition = new Vector3(-2000, 0, 0);
                break;
            case WALL_SANTYO:
                panelWalls.transform.localPosition = new Vector3(-3000, 0, 0);
                break;
        }
    }

}
