/*
 * Runs a three-question timed arithmetic quiz in which the player picks a question, builds a
 * two-digit answer with tens and ones buttons, and submits it or lets the timer submit it.
 * SelectQuestion sets the active index and calls LoadQuestion, which starts the UpdateTimer
 * coroutine; that coroutine counts down once per second and calls OnSubmitButtonPressed when it
 * reaches zero. Submission compares the parsed answer with correctAnswer, adds or subtracts the
 * question's score from currentScore and marks solved questions in questionbool. Update polls that
 * shared state every frame, fading to the Level5 scene once all three flags are true, or to the
 * 死亡1 scene when the score drops below zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuizSystem1 : MonoBehaviour
{
    /// <summary>
    /// Singleton reference set in Awake; the first instance keeps it and any later one removes its
    /// own component.
    /// </summary>
    public static QuizSystem1 instance;

    public AudioSource audioSource;
    public List<AudioClip> audioClips = new List<AudioClip>();

    public Text questionText;
    public Text answerText;
    public Text scoreText;
    public Text timerText;

    private int correctAnswer;
    private string currentAnswer = ""; // 当前答案初始化为空
    private int currentQuestionIndex;
    /// <summary>
    /// With every question worth 10, four failed submissions from a fresh start take the score 30,
    /// 20, 10, 0, -10, and only the last one trips the below-zero check in Update.
    /// </summary>
    private int currentScore = 30; // 初始分数设为30
    private float currentTimer;
    public Button[] questionButtons;
    public GameObject Button;
    /// <summary>
    /// One flag per question, set only on a correct submission; its length of 3 must match the
    /// questions list and questionButtons, because the same index is used on all three.
    /// </summary>
    public bool[] questionbool = new bool[3];
    /// <summary>
    /// True from SelectQuestion until the next submission; OnSubmitButtonPressed ignores calls
    /// while it is false, so a press with no active question changes no score.
    /// </summary>
    public bool isplay;

    public Image titleimage;
    public List<Sprite> newSprite = new List<Sprite>();


    /// <summary>
    /// Latches once the countdown clip has played, so it plays at most once per question;
    /// OnSubmitButtonPressed clears it for the next one.
    /// </summary>
    public bool isplaymusic;

    /// <summary>
    /// Each entry holds the prompt, the integer answer, the time limit in seconds and the points
    /// gained or lost; answers must lie in 0 to 99 to be enterable with two digits.
    /// </summary>
    List<(string question, int answer, float timer, int score)> questions = new List<(string, int, float, int)> {
       ("题目名称：勾三股四\r\n今有勾三尺，股四尺，问为弦几何（古代将一个直角三角形的直角边称为勾，另一直角边称为股，斜边称为弦）？\r\n", 5, 60, 10),
       ("题目名称：芦本无罪\r\n今有池方一丈，葭生其中央，出水一尺。引葭赴岸，适与岸齐。引问水深、葭长各几何？（有一个正方形的池塘,池塘的边长为10尺,有一棵芦苇生长在池塘的正中央,并且芦苇高出水面部分有一尺,如果把芦苇拉向岸边则恰好碰到岸沿,请问芦苇的高度为多少尺）\r\n", 13, 180, 10),
       ("题目名称：不成方圆\r\n今有圆材径二尺五寸，欲为方版，令厚七寸.问广几何？”其大意是：(如图)有一根圆形木材的截面直径是2.5尺，打算将其制作成方形木条，方形木条的截面宽0.7尺，问长是几尺\r\n\r\n", 24, 120, 10)
    };

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Destroy(this) removes only this component, leaving its GameObject in the scene.
            Destroy(this);
            return;
        }
    }

    #region Button
    /// <summary>
    /// Parameterless wrappers so each UI button can be wired to its own digit; the tens group
    /// passes true and the ones group false.
    /// </summary>
    public void OnTensDigitButtonPressed0() { OnDigitButtonPressed(0, true); }
    public void OnTensDigitButtonPressed1() { OnDigitButtonPressed(1, true); }
    public void OnTensDigitButtonPressed2() { OnDigitButtonPressed(2, true); }
    public void OnTensDigitButtonPressed3() { OnDigitButtonPressed(3, true); }
    public void OnTensDigitButtonPressed4() { OnDigitButtonPressed(4, true); }
    public void OnTensDigitButtonPressed5() { OnDigitButtonPressed(5, true); }
    public void OnTensDigitButtonPressed6() { OnDigitButtonPressed(6, true); }
    public void OnTensDigitButtonPressed7() { OnDigitButtonPressed(7, true); }
    public void OnTensDigitButtonPressed8() { OnDigitButtonPressed(8, true); }
    public void OnTensDigitButtonPressed9() { OnDigitButtonPressed(9, true); }

    public void OnOnesDigitButtonPressed0() { OnDigitButtonPressed(0, false); }
    public void OnOnesDigitButtonPressed1() { OnDigitButtonPressed(1, false); }
    public void OnOnesDigitButtonPressed2() { OnDigitButtonPressed(2, false); }
    public void OnOnesDigitButtonPressed3() { OnDigitButtonPressed(3, false); }
    public void OnOnesDigitButtonPressed4() { OnDigitButtonPressed(4, false); }
    public void OnOnesDigitButtonPressed5() { OnDigitButtonPressed(5, false); }
    public void OnOnesDigitButtonPressed6() { OnDigitButtonPressed(6, false); }
    public void OnOnesDigitButtonPressed7() { OnDigitButtonPressed(7, false); }
    public void OnOnesDigitButtonPressed8() { OnDigitButtonPressed(8, false); }
    public void OnOnesDigitButtonPressed9() { OnDigitButtonPressed(9, false); }
    #endregion
    void Update()
    {
        // Polled every frame rather than on submission, so FinishQuiz is called on each frame for
        // as long as all flags stay true.
        if (AreAllQuestionsAnswered())
        {
            FinishQuiz();
        }
        if (currentScore < 0) // 检查分数是否小于0
        {
            // 执行死亡场景的加载等操作，例如
            FadeScene.instance.FadeToScene("死亡1");
        }
    }
    public void SelectQuestion(int questionIndex)
    {
        isplay = true;
        // Stops a timer still running from an earlier question; without it two UpdateTimer
        // coroutines would both decrement the shared currentTimer and both auto-submit.
        StopAllCoroutines(); // 停止所有协程
        currentQuestionIndex = questionIndex;
        // Question 0 gets no title image, so newSprite needs usable entries only at indices 1 and
        // 2; the image is hidden again on submit.
        if (currentQuestionIndex != 0)
        {
            titleimage.gameObject.SetActive(true);
            titleimage.sprite = newSprite[currentQuestionIndex];
        }
        LoadQuestion();
        // Hides the object held in Button while a question is active; OnSubmitButtonPressed shows
        // it again.
        Button.SetActive(false);
    }
    /// <summary>
    /// True only when every flag is set; the first false entry ends the scan.
    /// </summary>
    bool AreAllQuestionsAnswered()
    {
        foreach (bool answered in questionbool)
        {
            if (!answered)
                return false;
        }
        return true;
    }
    void Start()
    {
        // 初始化显示分数
        UpdateScoreText();
    }

    public void LoadQuestion()
    {
        // An index at or past the list count loads nothing and starts no timer, although
        // SelectQuestion has already set isplay.
        if (currentQuestionIndex < questions.Count)
        {
            // The score field is unpacked here but not used; scoring reads score straight from the
            // list at submit time.
            var (question, answer, timer,score) = questions[currentQuestionIndex];
            questionText.text = question;
            correctAnswer = answer;
            currentTimer = timer;
            StartCoroutine(UpdateTimer());
            currentAnswer = ""; // 初始化当前答案
            UpdateAnswerText();
        }
    }



    IEnumerator UpdateTimer()
    {
        // The text shows the value before each one-second wait, so a 60-second question displays
        // 60 down to 1 and submits about 60 seconds after loading.
        while (currentTimer > 0)
        {
            timerText.text = "时间: " + currentTimer.ToString("0") + "秒";
            // For the 60-second question this first passes when currentTimer is 29, about 31
            // seconds in; for the 180-second one, about 151 seconds in.
            if (currentTimer < 30 && !isplaymusic)
            {
                PlayCountdownSound();
                isplaymusic = true;
            }
            yield return new WaitForSeconds(1f);
            currentTimer--;
        }

        // 时间到，自动提交当前答案
        OnSubmitButtonPressed();
    }
    void PlayCountdownSound()
    {
        // Index 2 is the countdown clip, so at least three clips are needed; otherwise only a
        // warning is logged and the countdown carries on.
        if (audioSource != null && audioClips.Count >= 3) // 确保索引为2的音频剪辑存在
        {
            audioSource.clip = audioClips[2];
            audioSource.Play();
        }
        else
        {
            Debug.LogWarning("音频源或音频剪辑未设置！");
        }
    }

    public void OnDigitButtonPressed(int digit, bool isTens)
    {
        int currentLength = currentAnswer.Length;

        // currentAnswer always ends up two characters long: from empty, tens 2 gives "20" and then
        // ones 4 gives "24"; tens 1 on "24" gives "14"; ones 5 from empty gives "05", which parses
        // as 5 and matches the first answer.
        if (isTens)
        {
            // 处理十位数
            if (currentLength == 0)
            {
                // 当前为空，设置十位数
                currentAnswer = digit.ToString() + "0";
            }
            else if (currentLength == 1)
            {
                // 当前为一位数，设置十位数
                currentAnswer = digit.ToString() + currentAnswer;
            }
            else if (currentLength == 2)
            {
                // 当前为两位数，替换十位数
                currentAnswer = digit.ToString() + currentAnswer.Substring(1, 1);
            }
        }
        else
        {
            // 处理个位数
            if (currentLength == 0)
            {
                // 当前为空，设置个位数
                currentAnswer = "0" + digit.ToString();
            }
            else if (currentLength == 1)
            {
                // 当前为一位数，设置个位数
                currentAnswer = currentAnswer + digit.ToString();
            }
            else if (currentLength == 2)
            {
                // 当前为两位数，替换个位数
                currentAnswer = currentAnswer.Substring(0, 1) + digit.ToString();
            }
        }

        UpdateAnswerText();
    }


    void UpdateAnswerText()
    {
        answerText.text = currentAnswer;
    }

    public void OnSubmitButtonPressed()
    {
        // Cleared before the isplay guard, so the countdown sound is re-armed even when this call
        // returns early.
        isplaymusic = false;
        if (!isplay)
        {
            return;
        }
        titleimage.gameObject.SetActive(false);
        isplay = false;
        questionText.text = "";
        timerText.text = "时间：";
        Button.SetActive(true);

        int userAnswer;
        // An empty answer, as when time runs out before any digit is pressed, fails to parse and
        // costs the same points as a wrong answer.
        if (int.TryParse(currentAnswer, out userAnswer))
        {
            if (userAnswer == correctAnswer)
            {
                // Stops the timer so it cannot auto-submit later; when the timer itself made this
                // call, it ends its own coroutine.
                StopAllCoroutines(); // 停止所有协程

                currentScore += questions[currentQuestionIndex].score;
                UpdateScoreText();
                PlaySoundEffect(true); // 播放正确音效

                // Setting the flag and hiding this question's button keeps a solved question from
                // being picked again; Update sees the flag on its next frame.
                questionbool[currentQuestionIndex] = true;
                questionButtons[currentQuestionIndex].gameObject.SetActive(false);
                Debug.Log("答案正确！");
            }
            else
            {
                StopAllCoroutines(); // 停止所有协程
                PlaySoundEffect(false); // 播放错误音效
                // The flag and button stay as they were, so the question can be selected and tried
                // again, at the cost of another 10 points per miss.
                currentScore -= questions[currentQuestionIndex].score;
                UpdateScoreText();
                Debug.Log("答案错误，请再试一次。");
            }
        }
        else
        {
            StopAllCoroutines(); // 停止所有协程
            PlaySoundEffect(false); // 播放错误音效
            currentScore -= questions[currentQuestionIndex].score;
            UpdateScoreText();
            Debug.Log("答案错误，请再试一次。");
        }
    }
    void PlaySoundEffect(bool isCorrect)
    {
        // Index 0 holds the correct-answer clip and index 1 the wrong-answer clip.
        if (audioClips.Count > 1) // 检查是否有至少两个音频剪辑
        {
            audioSource.clip = isCorrect ? audioClips[0] : audioClips[1];
            audioSource.Play();
        }
    }
    void UpdateScoreText()
    {
        scoreText.text = $"分数: {currentScore}";
    }
    void FinishQuiz()
    {
        // Because Update calls this every frame once all flags are set, FadeToScene receives
        // repeated requests for Level5.
        FadeScene.instance.FadeToScene("Level5");
    }
}
