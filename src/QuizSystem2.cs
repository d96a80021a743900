/*
 * Presents three timed word problems, each chosen by its own button, and scores a two-digit answer
 * typed with separate tens and ones digit buttons. Choosing a question through SelectQuestion
 * fills the question text, stores correctAnswer and starts UpdateTimer, which ticks currentTimer
 * down each second, plays a warning clip under 30 seconds and submits automatically at zero.
 * OnSubmitButtonPressed ends the round, changes currentScore by the question's points and, on a
 * correct answer, sets that question's entry in questionbool and hides its button. Update watches
 * the flags and the score every frame, moving to Level9 once all three questions are solved or to
 * 死亡1 once the score goes negative.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuizSystem2 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake by the first instance; a second instance destroys its own component and
    /// leaves this reference untouched.
    /// </summary>
    public static QuizSystem2 instance;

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
    /// Starting at 30 with 10 points per question, the fourth failed submission gives -10 and
    /// Update then fades to 死亡1; each correct answer in between adds room for one more miss.
    /// </summary>
    private int currentScore = 30; // 初始分数设为30
    private float currentTimer;
    public Button[] questionButtons;
    public GameObject Button;
    /// <summary>
    /// Indexed by question number alongside questions and questionButtons, so all three need at
    /// least three entries; only correct answers set a flag.
    /// </summary>
    public bool[] questionbool = new bool[3];
    /// <summary>
    /// Marks a question as open; set by SelectQuestion and cleared by the first submission, which
    /// makes any further submit a no-op until another question is chosen.
    /// </summary>
    public bool isplay;

    public Image titleimage;
    public List<Sprite> newSprite = new List<Sprite>();


    /// <summary>
    /// Keeps the countdown clip from restarting on every tick once the time drops under 30; reset
    /// at each submission.
    /// </summary>
    public bool isplaymusic;

    /// <summary>
    /// Entries are prompt, integer answer, seconds allowed and points; the answer at index 1 is 2,
    /// which the two-digit input builds as "02" and int.TryParse reads back as 2.
    /// </summary>
    List<(string question, int answer, float timer, int score)> questions = new List<(string, int, float, int)> {
       ("今有望海岛，立两表，齐高三丈，前后相去千步，令后表与前表参相直。从前表却行一百二十三步，人目着地取望岛峰，与表末参合。从后表却行一百二十七步，人目着地取望岛峰，亦与表末参合。问去表各几何？\r\n:要测量海岛上一座山峰A的高度AH,立两根高均为3丈的标杆BC和DE,前后标杆相距1000步,使后标杆杆脚D与前标杆杆脚B与山峰脚H在同一直线上,从前标杆杆脚B退行123步到F,人眼著地观测到岛峰,A,C,F三点共线,从后标杆杆脚D退行127步到G,人眼著地观测到岛峰,A,E,G三点也共线,问岛峰的高度AH=12___步.(古制:1步=6尺,1里=180丈=1800尺=300步)", 55, 180, 10),
       ("某地有一佛塔共13层，每层塔依此构成等差数列，下面7层塔的高度之和为25.9米，第5层塔的高度为3.6米，则最上层的塔高多少____.8米(答案是个分数 你只需要填入整数部分)?\r\r\n", 2, 180, 10),
       ("今有登山望楼，楼在平地。偃矩山上，令勾高六尺。从勾端斜望楼足，入下股一丈二尺。又设重矩於上，令其间相去三丈。更从勾端斜望楼足，入上股一丈一尺四寸。又立小表於入股之会，复从勾端斜望楼岑端，入小表八寸。问楼高几何（登山望楼，于高处拿一个勾高6尺的三角板，令勾垂直，股平置，从勾端向楼脚望去，与股的12尺刻度处相交，与股的11.4尺刻度处相交，再与该交点处立一个标杆，复从勾端向楼顶望去，视线与标杆的0.8尺刻度处相交，则楼高多少尺，注：一丈=10尺，1尺=10寸）？\r\n", 80, 120, 10)
    };

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Only the component is removed; the GameObject it sits on stays in the scene.
            Destroy(this);
            return;
        }
    }

    #region Button
    /// <summary>
    /// Each wrapper fixes a digit and a place so it can be bound to a button without arguments;
    /// true selects the tens place, false the ones place.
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
        // Re-evaluated each frame, so FinishQuiz is called on every frame while all three flags
        // stay set.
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
        // Clears a countdown left over from a previous question; two live UpdateTimer coroutines
        // would share currentTimer, halving the time and submitting twice.
        StopAllCoroutines(); // 停止所有协程
        currentQuestionIndex = questionIndex;
        // Index 1 gets no title image here, so newSprite needs usable sprites at indices 0 and 2
        // only; submission hides the image again.
        if (currentQuestionIndex != 1)
        {
            titleimage.gameObject.SetActive(true);
            titleimage.sprite = newSprite[currentQuestionIndex];
        }
        LoadQuestion();
        // The object in Button stays hidden while a question is open and reappears on submit.
        Button.SetActive(false);
    }
    /// <summary>
    /// Any single unsolved question makes this false; with all three flags true it returns true.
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
        // Guards the list lookup: an out-of-range index leaves the text, answer and timer
        // unchanged and no countdown starts.
        if (currentQuestionIndex < questions.Count)
        {
            // The score field is unpacked here but not used; scoring reads score straight from the
            // list at submit time.
            var (question, answer, timer, score) = questions[currentQuestionIndex];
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
        // The displayed value is written before the one-second wait and decremented after it, so a
        // 120-second question shows 120 down to 1, then submits.
        while (currentTimer > 0)
        {
            timerText.text = "时间: " + currentTimer.ToString("0") + "秒";
            // The 180-second questions reach 29 about 151 seconds after loading and the 120-second
            // one about 91 seconds in, which is when the countdown clip starts.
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
        // The countdown clip is read from index 2, so fewer than three clips, or no audio source,
        // just logs a warning.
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

        // Every path leaves currentAnswer two characters long: answer 80 is tens 8 alone, giving
        // "80"; answer 55 is tens 5 ("50") then ones 5 ("55"); answer 2 is ones 2 from empty,
        // giving "02"; a later press overwrites only its own place.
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
        // Reset ahead of the guard so the warning sound can fire on the next question even if this
        // call does nothing else.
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
        // Anything that does not parse, including the empty string left when time expires with no
        // input, takes the same penalty path as a wrong number.
        if (int.TryParse(currentAnswer, out userAnswer))
        {
            if (userAnswer == correctAnswer)
            {
                // Ends the countdown so no later automatic submit follows; when called from
                // UpdateTimer, this stops that coroutine itself.
                StopAllCoroutines(); // 停止所有协程

                currentScore += questions[currentQuestionIndex].score;
                UpdateScoreText();
                PlaySoundEffect(true); // 播放正确音效

                // The set flag counts toward finishing, and hiding the question's button stops it
                // being answered twice for extra points.
                questionbool[currentQuestionIndex] = true;
                questionButtons[currentQuestionIndex].gameObject.SetActive(false);
                Debug.Log("答案正确！");
            }
            else
            {
                StopAllCoroutines(); // 停止所有协程
                PlaySoundEffect(false); // 播放错误音效
                // A wrong answer leaves the question open for another attempt; each retry that
                // fails costs another 10 points.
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
        // Two clips are enough here: index 0 plays for a correct answer, index 1 for a wrong one.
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
        // Reached from Update on every frame after the last question is solved, so Level9 is
        // requested repeatedly.
        FadeScene.instance.FadeToScene("Level9");
    }
}
