/*
 * Runs a timed quiz over a fixed list of three questions, each with an answer, a time limit in
 * seconds and a score. SelectQuestion loads a question and starts the UpdateTimer countdown, and
 * the digit buttons build a two-character answer. OnSubmitButtonPressed, called by a button or
 * when time runs out, scores that answer: a correct one adds the question's score and marks it in
 * questionbool, while a wrong or unparsable one subtracts it. Update fades to Level3 once all
 * three flags are set, or to the 死亡 scene once the score is negative.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class QuizSystem : MonoBehaviour
{
    /// <summary>
    /// Set to the first instance to wake. A later copy removes this component.
    /// </summary>
    public static QuizSystem instance;

    public AudioSource audioSource;
    public List<AudioClip> audioClips = new List<AudioClip>();
    public Text questionText;
    public Text answerText;
    public Text scoreText;
    public Text timerText;


    /// <summary>
    /// Copied from the loaded question and compared with the parsed answer on submit.
    /// </summary>
    private int correctAnswer;
    /// <summary>
    /// Digits typed so far, kept as text and parsed only on submit. It is reset whenever a question
    /// loads.
    /// </summary>
    private string currentAnswer = "";
    private int currentQuestionIndex;
    private int currentScore;
    /// <summary>
    /// Seconds left, counted down in whole-second steps by UpdateTimer.
    /// </summary>
    private float currentTimer;
    /// <summary>
    /// Indexed like questions. A button is hidden once its question is answered correctly.
    /// </summary>
    public Button[] questionButtons;
    /// <summary>
    /// Hidden while a question is open and shown again on submit.
    /// </summary>
    public GameObject Button;

    /// <summary>
    /// One flag per question. The three slots match the three questions, and when all are true the
    /// quiz ends.
    /// </summary>
    public bool[] questionbool = new bool[3];
    /// <summary>
    /// True while a question is open, so each opened question is scored only once.
    /// </summary>
    public bool isplay;
    /// <summary>
    /// Limits the 30-second warning to one play per question. It is cleared on submit.
    /// </summary>
    public bool isplaymusic;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }
    }
    // 按钮按下的方法
    public void OnTensDigitButtonPressed0()
    {
        // Each of these handlers forwards a fixed digit, for either the tens or the ones place, to
        // OnDigitButtonPressed, so it can be bound to a button without arguments.
        OnDigitButtonPressed(0, true);
    }
    public void OnTensDigitButtonPressed1()
    {
        OnDigitButtonPressed(1, true);
    }
    public void OnTensDigitButtonPressed2()
    {
        OnDigitButtonPressed(2, true);
    }
    public void OnTensDigitButtonPressed3()
    {
        OnDigitButtonPressed(3, true);
    }
    public void OnTensDigitButtonPressed4()
    {
        OnDigitButtonPressed(4, true);
    }
    public void OnTensDigitButtonPressed5()
    {
        OnDigitButtonPressed(5, true);
    }
    public void OnTensDigitButtonPressed6()
    {
        OnDigitButtonPressed(6, true);
    }
    public void OnTensDigitButtonPressed7()
    {
        OnDigitButtonPressed(7, true);
    }
    public void OnTensDigitButtonPressed8()
    {
        OnDigitButtonPressed(8, true);
    }
    public void OnTensDigitButtonPressed9()
    {
        OnDigitButtonPressed(9, true);
    }

    public void OnOnesDigitButtonPressed0()
    {
        OnDigitButtonPressed(0, false);
    }
    public void OnOnesDigitButtonPressed1()
    {
        OnDigitButtonPressed(1, false);
    }
    public void OnOnesDigitButtonPressed2()
    {
        OnDigitButtonPressed(2, false);
    }
    public void OnOnesDigitButtonPressed3()
    {
        OnDigitButtonPressed(3,  false);
    }
    public void OnOnesDigitButtonPressed4()
    {
        OnDigitButtonPressed(4,  false);
    }
    public void OnOnesDigitButtonPressed5()
    {
        OnDigitButtonPressed(5,  false);
    }
    public void OnOnesDigitButtonPressed6()
    {
        OnDigitButtonPressed(6, false);
    }
    public void OnOnesDigitButtonPressed7()
    {
        OnDigitButtonPressed(7, false);
    }
    public void OnOnesDigitButtonPressed8()
    {
        OnDigitButtonPressed(8, false);
    }
    public void OnOnesDigitButtonPressed9()
    {
        OnDigitButtonPressed(9, false);
    }
    void Update()
    {
        // Checked every frame. Once all flags are set, FinishQuiz is called every frame, and
        // FadeScene ignores the repeats while its fade runs.
        if (AreAllQuestionsAnswered())
        {
            FinishQuiz();
        }

        // Each question is worth 10, so one wrong answer at score 0 gives -10 and sends the player
        // to the 死亡 scene.
        if (currentScore < 0)
        {
            FadeScene.instance.FadeToScene("死亡");
        }
    }
    public void SelectQuestion(int questionIndex)
    {
        // Marks a question as open, so the next submit is scored.
        isplay = true;
        // Ends any countdown still running from a previously opened question before the new one
        // starts.
        StopAllCoroutines();
        currentQuestionIndex = questionIndex;
        LoadQuestion();
        Button.SetActive(false);
    }
    private bool AreAllQuestionsAnswered()
    {
        foreach (bool answered in questionbool)
        {
            if (!answered)
            {
                return false;
            }
        }
        return true;
    }
    void Start()
    {
        UpdateScoreText();
    }

    public void LoadQuestion()
    {
        // An index at or past the list's count loads nothing.
        if (currentQuestionIndex < questions.Count)
        {
            var question = questions[currentQuestionIndex];

            questionText.text = question.question;
            correctAnswer = question.answer;
            currentTimer = question.timer;
            StartCoroutine(UpdateTimer());

            currentAnswer = "";
            UpdateAnswerText();
        }
    }

    private System.Collections.IEnumerator UpdateTimer()
    {
        // For example, a 60-second question shows 60, 59, and so on down to 1, one value per
        // second. When currentTimer reaches 0, the loop exits.
        while (currentTimer > 0)
        {
            timerText.text = "时间: " + currentTimer.ToString("0") + "秒";

            // 在倒计时到剩下三十秒时播放音效
            if (currentTimer < 30 && isplaymusic==false )
            {
                PlayCountdownSound();
                isplaymusic = true;
            }
           

            yield return new WaitForSeconds(1f); // 每秒更新一次
            currentTimer--;
        }

        // An empty answer at this point fails to parse and costs the question's score.
        OnSubmitButtonPressed(); // 倒计时结束后自动提交答案
    }

    private void PlayCountdownSound()
    {
        // Needs at least three clips. Index 2 is the warning sound, and indexes 0 and 1 are the
        // correct and wrong effects used by PlaySoundEffect.
        if (audioSource != null && audioClips.Count >= 3)
        {
            audioSource.clip = audioClips[2];
            audioSource.Play();
        }
        else
        {
            Debug.LogWarning("音频源或音频剪辑未设置！");
        }
    }

    /// <summary>
    /// Builds a two-digit answer string: a tens press replaces the first character and a ones press
    /// replaces the second. For example, from empty, tens 3 gives "30" and then ones 7 gives "37".
    /// Ones 5 on an empty answer gives "05", which parses as 5.
    /// </summary>
    public void OnDigitButtonPressed(int digit, bool isTens)
    {
        int answerLength = currentAnswer.Length;

        if (isTens)
        {
            if (answerLength == 0)
            {
                currentAnswer = digit.ToString() + "0";
            }
            else if (answerLength == 1)
            {
                currentAnswer = digit.ToString() + currentAnswer;
            }
            else if (answerLength == 2)
            {
                // Keeps the existing ones digit, so "37" with tens 5 becomes "57".
                currentAnswer = digit.ToString() + currentAnswer.Substring(1, 1);
            }
        }
        else
        {
            if (answerLength == 0)
            {
                currentAnswer = "0" + digit.ToString();
            }
            else if (answerLength == 1)
            {
                currentAnswer += digit.ToString();
            }
            else if (answerLength == 2)
            {
                // Keeps the tens digit, so "37" with ones 2 becomes "32".
                currentAnswer = currentAnswer.Substring(0, 1) + digit.ToString();
            }
        }

        UpdateAnswerText();
    }

    private void UpdateAnswerText()
    {
        answerText.text = currentAnswer;
    }

    public void OnSubmitButtonPressed()
    {
        // Cleared before the isplay check, so the warning can play again for the next question.
        isplaymusic = false;
        // A submit with no open question does nothing, which also prevents the same question from
        // being scored twice.
        if (!isplay)
            return;
        else
            isplay = false;

        questionText.text = "";
        timerText.text = "时间：";
        Button.SetActive(true);
        int playerAnswer;
        // TryParse fails on an empty answer, which is scored the same as a wrong one.
        if (int.TryParse(currentAnswer, out playerAnswer))
        {
            if (playerAnswer == correctAnswer)
            {
                // Stops the countdown so it cannot submit again when time runs out.
                StopAllCoroutines();

                currentScore += questions[currentQuestionIndex].score;
                UpdateScoreText();
                PlaySoundEffect(true);
                // Setting the flag here is what AreAllQuestionsAnswered later reads.
                questionbool[currentQuestionIndex] = true;
                questionButtons[currentQuestionIndex].gameObject.SetActive(false);
                Debug.Log("答案正确！");
                
            }
            else
            {
                StopAllCoroutines();
                PlaySoundEffect(false);
                // A question can be answered wrong repeatedly, and each wrong answer subtracts its
                // score again.
                currentScore -= questions[currentQuestionIndex].score;
                UpdateScoreText();
                Debug.Log("答案错误，请再试一次。");
            }
        }
        else
        {
            StopAllCoroutines();
            PlaySoundEffect(false);
            currentScore -= questions[currentQuestionIndex].score;
            UpdateScoreText();
            Debug.Log("答案错误，请再试一次。");
        }
    }

    private void PlaySoundEffect(bool isCorrect)
    {
        // Needs at least two clips: index 0 for correct and index 1 for wrong.
        if (audioClips.Count > 1)
        {
            audioSource.clip = isCorrect ? audioClips[0] : audioClips[1];
            audioSource.Play();
        }
    }

    private void UpdateScoreText()
    {
        scoreText.text = $"分数: {currentScore}";
    }

    private void FinishQuiz()
    {
        FadeScene.instance.FadeToScene("Level3");
    }
    /// <summary>
    /// Each tuple holds the question text, the integer answer, the time limit in seconds and the
    /// score. For example, 15 × 16 = 240 square steps, and with 240 steps to a mu the first answer
    /// is 1. In the third, 35 heads and 94 feet give 23 pheasants.
    /// </summary>
    private List<(string question,int answer,float timer,int score)> questions = new List<(string, int, float, int)>
    {
        ("题目名称：御田畴界\n今有田广十五步，从十六步。问为田几何？（已知长方形田宽15步，长16步。请问田的面积是多少亩？注解：古代以240步为一亩）\r\n", 1, 60f,10),
        ("题目名称：春秋文笔\r\n书生分卷毛诗春秋周易书，九十四册共无余。毛诗一册三人读，春秋一本四人呼。周易五人读一本，要分每样几多书。就见学生多少数，请君布算莫踌躇（毛诗、春秋、周易更有94本，一群学生共读这些书籍，平均三个学生合读毛诗一册，4人合读春秋一本，5个人合读周易一本。那么春秋一共有多少册？）\r\n", 30, 180f,10),
        ("题目名称：鸡兔同笼\r\n今有雉兔同笼，上有三十五头，下有九十四足，问雉几何？（有若干只鸡兔同在一个笼子里，从上面数，有35个头，从下面数，有94只脚。问笼中有多少鸡？）\r\n", 23, 120f,10)
    };
}
