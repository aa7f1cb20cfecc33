/*
 * Shows a stage's vocabulary as a two-page panel of ten word rows with descriptions, and can read
 * the words aloud with a moving highlight bar and a scale pulse. showTeachView loads the stage
 * into QuestionData and fills page one. TapPage2 and TapPage1 swap entries 10–19 and 0–9 into the
 * same ten Text rows. When the shared GameData.LearnModeAutoPlay flag is on, each page display
 * starts the PlayTeach coroutine, which walks the rows in order; PlayOneWord plays a single tapped
 * row. PlayOneWord, the page buttons, the autoplay toggle and closing all call ResetWord first,
 * which stops both coroutines by name and returns the bar and scales to rest, so a new playback
 * replaces any running one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UI_WordPreview : MonoBehaviour
{
    /// <summary>
    /// Holds the stage's word and description lists after TeachLoadMission. Every method here
    /// indexes both lists with the same position, so DescriptionList must be at least as long as
    /// EnglishList for any index read.
    /// </summary>
    private VocabularyData QuestionData = new VocabularyData();
    /// <summary>
    /// Guard for the page buttons. It starts at Standby because that is the enum's first member,
    /// and TapPage1 and TapPage2 only act while it is Standby, setting wait during the swap.
    /// </summary>
    private Process MyProcess;
    /// <summary>
    /// Root panel, shown at the end of showTeachView and hidden by CloseTeaceView.
    /// </summary>
    public GameObject TeachView;
    // Word Label
    public Text Word1;
    /// <summary>
    /// Word1 to Word10 are the ten rows from top to bottom. Row n shows list entry n-1 on page one
    /// and entry n+9 on page two. An empty text marks an unused row, which both playback paths
    /// skip.
    /// </summary>
    public Text Word2;
    public Text Word3;
    public Text Word4;
    public Text Word5;
    public Text Word6;
    public Text Word7;
    public Text Word8;
    public Text Word9;
    public Text Word10;
    // Describe Label
    public Text Describe1;
    /// <summary>
    /// Describe1 to Describe10 pair with the word rows of the same number and are filled and
    /// cleared together with them.
    /// </summary>
    public Text Describe2;
    public Text Describe3;
    public Text Describe4;
    public Text Describe5;
    public Text Describe6;
    public Text Describe7;
    public Text Describe8;
    public Text Describe9;
    public Text Describe10;
    // Sound
    private AudioClip TeachWord;

    /// <summary>
    /// Highlight bar placed behind the row being read. Its y is 570 - 100 × row, so row 1 is at 470
    /// and row 10 at -430; y 726 is the rest position used whenever nothing is highlighted.
    /// </summary>
    public GameObject WordDarkBG;

    public GameObject Check_LMAP;//LMAPチェックマーク
    /// <summary>
    /// Plays every word clip; PlayOneShot lets a new clip start while an earlier one is still
    /// sounding.
    /// </summary>
    public AudioSource TeachVoice;

    public GameObject BtnR;//次のページへボタン
    public GameObject BtnL;//前のページへボタン

    /// <summary>
    /// Two states used only by the page-switch guard.
    /// </summary>
    public enum Process
    {
        Standby, wait
    }

    /// <summary>
    /// Opens the panel for GameData.Stage, always starting on page one.
    /// </summary>
    public void showTeachView()
    {
        // Loads the stage into the shared QuestionData, which the page buttons and playback read
        // later.
        QuestionData.TeachLoadMission(GameData.Stage);
        // Indices 0 through 9 are read with no count check, so the stage must supply at least ten
        // words and ten descriptions.
        Word1.text = QuestionData.EnglishList[0];//EnglishList[Num]でデータにアクセスする
        Word2.text = QuestionData.EnglishList[1];
        Word3.text = QuestionData.EnglishList[2];
        Word4.text = QuestionData.EnglishList[3];
        Word5.text = QuestionData.EnglishList[4];
        Word6.text = QuestionData.EnglishList[5];
        Word7.text = QuestionData.EnglishList[6];
        Word8.text = QuestionData.EnglishList[7];
        Word9.text = QuestionData.EnglishList[8];
        Word10.text = QuestionData.EnglishList[9];
        Describe1.text = QuestionData.DescriptionList[0];//DescriptionList[Num]でデータにアクセスする
        Describe2.text = QuestionData.DescriptionList[1];
        Describe3.text = QuestionData.DescriptionList[2];
        Describe4.text = QuestionData.DescriptionList[3];
        Describe5.text = QuestionData.DescriptionList[4];
        Describe6.text = QuestionData.DescriptionList[5];
        Describe7.text = QuestionData.DescriptionList[6];
        Describe8.text = QuestionData.DescriptionList[7];
        Describe9.text = QuestionData.DescriptionList[8];
        Describe10.text = QuestionData.DescriptionList[9];
        TeachView.SetActive(true);
        BtnL.SetActive(false);
        Debug.Log(QuestionData.EnglishList.Count);
        // More than ten entries means a second page exists; with exactly ten, BtnR keeps whatever
        // state it already had.
        if (QuestionData.EnglishList.Count > 10)
        {
            Debug.Log(QuestionData.EnglishList.Count);
            BtnR.SetActive(true);
        }
        // Starts reading only if autoplay is stored as on; otherwise this just syncs the
        // checkmark.
        PlayAllVoice();//全ての単語の読み上げ
    }

    /// <summary>
    /// Reads each non-empty row from top to bottom: it loads the clip named after the row's text,
    /// moves the bar to that row, grows the row to 1.1 over one second, then shrinks it back over
    /// one second. With ten filled rows this takes about 0.5 + 9 × 2 + 1 = 19.5 seconds, since the
    /// last row does not wait after its shrink, and then ResetWord runs. It is always started by
    /// its string name so ResetWord can stop it.
    /// </summary>
    private IEnumerator PlayTeach()
    {
        // Short delay before the first word, after the page text has been set.
        yield return new WaitForSeconds(0.5f);
        // Empty rows, such as the unused tail of a short second page, are skipped with no wait, so
        // the next filled row follows at once.
        if (Word1.text != string.Empty)
        {
            // The clip is looked up under a Resources folder at Sound/Voice with a file name equal
            // to the displayed word; Resources.Load returns null when no asset matches.
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word1.text);
            TeachVoice.PlayOneShot(TeachWord);
            // Bar position for row 1; each following row sits 100 units lower.
            WordDarkBG.transform.localPosition = new Vector2(0, 470);
            iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word2.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word2.text);
            WordDarkBG.transform.localPosition = new Vector2(0, 370);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word3.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word3.text);
            WordDarkBG.transform.localPosition = new Vector2(0, 270);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);

        }
        if (Word4.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word4.text);
            WordDarkBG.transform.localPosition = new Vector2(0, 170);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word5.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word5.text);
            WordDarkBG.transform.localPosition = new Vector2(0, 70);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);

        }
        if (Word6.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word6.text);
            WordDarkBG.transform.localPosition = new Vector2(0, -30);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word7.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word7.text);
            WordDarkBG.transform.localPosition = new Vector2(0, -130);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word8.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word8.text);
            WordDarkBG.transform.localPosition = new Vector2(0, -230);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word9.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word9.text);
            WordDarkBG.transform.localPosition = new Vector2(0, -330);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
        }
        if (Word10.text != string.Empty)
        {
            TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word10.text);
            WordDarkBG.transform.localPosition = new Vector2(0, -430);
            TeachVoice.PlayOneShot(TeachWord);
            iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
            yield return new WaitForSeconds(1);
            iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
        }
        // Parks the bar and restores all scales once the last row is done.
        ResetWord();//リセット
    }

    //音声再生
    public void PlayOneWord(int Num)
    {
        // Plays one row chosen by its 1-based number. ResetWord first cuts off autoplay and any
        // earlier single-word highlight, so a tap during PlayTeach replaces the sequence. The
        // chosen row then gets the same clip, bar move and grow as in PlayTeach, and PlayWord
        // undoes the highlight a second later.
        ResetWord();//リセット
        // Numbers outside 1–10, and rows whose text is empty, leave everything at rest after the
        // reset.
        switch (Num)
        {
            case 1:
                if (Word1.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word1.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, 470);
                    iTween.ScaleTo(Word1.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    // Started by name so a later ResetWord can stop it before its one-second wait
                    // ends.
                    StartCoroutine("PlayWord");
                }
                break;
            case 2:
                if (Word2.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word2.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, 370);
                    iTween.ScaleTo(Word2.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;

            case 3:
                if (Word3.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word3.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, 270);
                    iTween.ScaleTo(Word3.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 4:
                if (Word4.text != string.Empty)
                {
                    // Example: Num 4 loads the clip named by Word4's text and moves the bar to y
                    // 170, which is 570 - 100 × 4.
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word4.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, 170);
                    iTween.ScaleTo(Word4.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 5:
                if (Word5.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word5.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, 70);
                    iTween.ScaleTo(Word5.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 6:
                if (Word6.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word6.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, -30);
                    iTween.ScaleTo(Word6.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 7:
                if (Word7.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word7.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, -130);
                    iTween.ScaleTo(Word7.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 8:
                if (Word8.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word8.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, -230);
                    iTween.ScaleTo(Word8.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 9:
                if (Word9.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word9.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, -330);
                    iTween.ScaleTo(Word9.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;
            case 10:
                if (Word10.text != string.Empty)
                {
                    TeachWord = (AudioClip)Resources.Load("Sound/Voice/" + Word10.text);
                    TeachVoice.PlayOneShot(TeachWord);
                    WordDarkBG.transform.localPosition = new Vector2(0, -430);
                    iTween.ScaleTo(Word10.transform.gameObject, new Vector3(1.1f, 1.1f, 1.1f), 1);//アニメーションさせたオブジェクトを指定
                    StartCoroutine("PlayWord");
                }
                break;

        }
    }

    /// <summary>
    /// Ends a single-word highlight after one second, scaling every row back.
    /// </summary>
    private IEnumerator PlayWord()
    {
        yield return new WaitForSeconds(1);
        // All ten rows are scaled back rather than only the grown one, since ResetWord leaves at
        // most one single-word highlight active.
        foreach (Text word in new[] { Word1, Word2, Word3, Word4, Word5, Word6, Word7, Word8, Word9, Word10 })
        {
            iTween.ScaleTo(word.transform.gameObject, new Vector3(1, 1, 1), 1);//アニメーションさせたオブジェクトを指定
        }
        // Same rest position that ResetWord uses.
        WordDarkBG.transform.localPosition = new Vector2(0, 726);
    }

    public void CloseTeaceView()
    {
        // Stops any running playback and restores the rows before hiding the panel.
        ResetWord();//テキストの色リセット
        TeachView.SetActive(false);
    }

    /// <summary>
    /// Shared reset before new playback or new page content: it stops both coroutines by the names
    /// they were started with, parks the bar at y 726 and sets every row to scale 1 at once instead
    /// of tweening.
    /// </summary>
    private void ResetWord()//リセット
    {
        // Stopping by string only affects coroutines started with the same string, which is why
        // every StartCoroutine call in this class passes a name.
        StopCoroutine("PlayTeach");//もしコルチンで再生してたら
        StopCoroutine("PlayWord");//もしコルチンで再生してたら
        WordDarkBG.transform.localPosition = new Vector2(0, 726);
        Word1.transform.localScale = new Vector3(1, 1, 1);
        Word2.transform.localScale = new Vector3(1, 1, 1);
        Word3.transform.localScale = new Vector3(1, 1, 1);
        Word4.transform.localScale = new Vector3(1, 1, 1);
        Word5.transform.localScale = new Vector3(1, 1, 1);
        Word6.transform.localScale = new Vector3(1, 1, 1);
        Word7.transform.localScale = new Vector3(1, 1, 1);
        Word8.transform.localScale = new Vector3(1, 1, 1);
        Word9.transform.localScale = new Vector3(1, 1, 1);
        Word10.transform.localScale = new Vector3(1, 1, 1);

    }

    //オートプレイのon/oﬀ
    public void tapAutoplay()
    {
        // Toggles autoplay and saves it to PlayerPrefs under an inverted key: 0 means autoplay is
        // on and 1 means it is off.
        if (GameData.LearnModeAutoPlay == false)
        {
            GameData.LearnModeAutoPlay = true;
            PlayerPrefs.SetInt("AutoLearnPlayOff", 0);//フラグを保存
            Check_LMAP.SetActive(true);
            ResetWord();//テキストの色リセット
            // Turning autoplay on starts reading the current page right away rather than waiting
            // for the next page change.
            StartCoroutine("PlayTeach");
        }
        else
        {
            GameData.LearnModeAutoPlay = false;
            PlayerPrefs.SetInt("AutoLearnPlayOff", 1);//フラグを保存
            Check_LMAP.SetActive(false);
            // Turning autoplay off stops a sequence already in progress.
            ResetWord();//テキストの色リセット
        }
    }

    //次のページを表示
    public void TapPage2()
    {
        // Shows entries 10 to 19 in the same rows. MyProcess is set to wait for the swap and back
        // to Standby just before reading starts.
        if (MyProcess == Process.Standby)
        {
            MyProcess = Process.wait;
            ResetWord();
            // Only two pages exist, so the next-page button is hidden here.
            BtnR.SetActive(false);
            ResetWord();//モリセット
            // All rows are cleared first so rows with no entry stay empty and PlayTeach skips
            // them.
            Word1.text = string.Empty;//空リセット
            Word2.text = string.Empty;
            Word3.text = string.Empty;
            Word4.text = string.Empty;
            Word5.text = string.Empty;
            Word6.text = string.Empty;
            Word7.text = string.Empty;
            Word8.text = string.Empty;
            Word9.text = string.Empty;
            Word10.text = string.Empty;
            Describe1.text = string.Empty;//空リセット
            Describe2.text = string.Empty;
            Describe3.text = string.Empty;
            Describe4.text = string.Empty;
            Describe5.text = string.Empty;
            Describe6.text = string.Empty;
            Describe7.text = string.Empty;
            Describe8.text = string.Empty;
            Describe9.text = string.Empty;
            Describe10.text = string.Empty;

            // Each row is filled only if the list reaches its index. For example, with 13 words
            // rows 1–3 show entries 10–12 and rows 4–10 stay empty.
            if (QuestionData.EnglishList.Count > 10)
            {
                Word1.text = QuestionData.EnglishList[10];
                Describe1.text = QuestionData.DescriptionList[10];
            }
            if (QuestionData.EnglishList.Count > 11)
            {
                Word2.text = QuestionData.EnglishList[11];
                Describe2.text = QuestionData.DescriptionList[11];
            }
            if (QuestionData.EnglishList.Count > 12)
            {
                Word3.text = QuestionData.EnglishList[12];
                Describe3.text = QuestionData.DescriptionList[12];
            }
            if (QuestionData.EnglishList.Count > 13)
            {
                Word4.text = QuestionData.EnglishList[13];
                Describe4.text = QuestionData.DescriptionList[13];
            }
            if (QuestionData.EnglishList.Count > 14)
            {
                Word5.text = QuestionData.EnglishList[14];
                Describe5.text = QuestionData.DescriptionList[14];
            }
            if (QuestionData.EnglishList.Count > 15)
            {
                Word6.text = QuestionData.EnglishList[15];
                Describe6.text = QuestionData.DescriptionList[15];
            }
            if (QuestionData.EnglishList.Count > 16)
            {
                Word7.text = QuestionData.EnglishList[16];
                Describe7.text = QuestionData.DescriptionList[16];
            }
            if (QuestionData.EnglishList.Count > 17)
            {
                Word8.text = QuestionData.EnglishList[17];
                Describe8.text = QuestionData.DescriptionList[17];
            }
            if (QuestionData.EnglishList.Count > 18)
            {
                Word9.text = QuestionData.EnglishList[18];
                Describe9.text = QuestionData.DescriptionList[18];
            }
            if (QuestionData.EnglishList.Count > 19)
            {
                Word10.text = QuestionData.EnglishList[19];
                Describe10.text = QuestionData.DescriptionList[19];
            }

            // Lets the user return to page one.
            BtnL.SetActive(true);

            MyProcess = Process.Standby;
            // Reads page two aloud only if autoplay is on.
            PlayAllVoice();//全部読み上げ
        }
    }

    //前のページを表示
    public void TapPage1()
    {
        // Restores entries 0–9 from the already loaded lists without reloading the stage, so the
        // same ten-entry precondition as showTeachView applies.
        if (MyProcess == Process.Standby)
        {
            MyProcess = Process.wait;
            ResetWord();//モリセット
            BtnL.SetActive(false);
            Word1.text = QuestionData.EnglishList[0];//EnglishList[Num]でデータにアクセスする
            Word2.text = QuestionData.EnglishList[1];
            Word3.text = QuestionData.EnglishList[2];
            Word4.text = QuestionData.EnglishList[3];
            Word5.text = QuestionData.EnglishList[4];
            Word6.text = QuestionData.EnglishList[5];
            Word7.text = QuestionData.EnglishList[6];
            Word8.text = QuestionData.EnglishList[7];
            Word9.text = QuestionData.EnglishList[8];
            Word10.text = QuestionData.EnglishList[9];
            Describe1.text = QuestionData.DescriptionList[0];//DescriptionList[Num]でデータにアクセスする
            Describe2.text = QuestionData.DescriptionList[1];
            Describe3.text = QuestionData.DescriptionList[2];
            Describe4.text = QuestionData.DescriptionList[3];
            Describe5.text = QuestionData.DescriptionList[4];
            Describe6.text = QuestionData.DescriptionList[5];
            Describe7.text = QuestionData.DescriptionList[6];
            Describe8.text = QuestionData.DescriptionList[7];
            Describe9.text = QuestionData.DescriptionList[8];
            Describe10.text = QuestionData.DescriptionList[9];
            // BtnR comes back only when a second page exists.
            if (QuestionData.EnglishList.Count > 10)
            {
                BtnR.SetActive(true);
            }
            MyProcess = Process.Standby;

            PlayAllVoice();//全部読み上げ
        }
    }

    //読み上げ
    private void PlayAllVoice()
    {
        // Common tail of every page display: keeps the checkmark in step with
        // GameData.LearnModeAutoPlay and starts PlayTeach only when it is true.
        if (GameData.LearnModeAutoPlay == true)//選んだら
        {
            Check_LMAP.SetActive(true);
            StartCoroutine("PlayTeach");
        }
        else//外したら
        {
            Check_LMAP.SetActive(false);
        }
    }
}
