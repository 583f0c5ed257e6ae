/*
 * Runs a simulated ghost scan: scanNow hides the start controls and chains waitKaro,
 * initAnimationShizz and showGhosts as coroutines, which stage a fake field reading, reveal one to
 * four ghost objects, then hide them in shuffled order. showGhosts either repeats itself or shows
 * the scan-again prompt, depending on a round counter stored in PlayerPrefs, and scanAgainButton
 * re-enters it directly. Separately, Update ticks once per second of game time to scroll a symbol
 * feed, flash random words and print jittered ghost coordinates. These paths share isShowingGhost,
 * currentShakingGhost and the ghostText buffer, and the scan raises Time.timeScale, which also
 * speeds the ticks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scan : MonoBehaviour
{

    public GameObject MoreGameButton;

    public GameObject startScreen;

    public Animator CircleOutlineAnimator;
    public Animator BgCircleAnimator;
    public Animator emfAnimator;

    public GameObject scanForGhosts;

    public GameObject streaks;

    public GameObject locatorMain;
    public GameObject radar;

    public GameObject scanAgain;

    public Text scanNowText;
    public Text scanningText;
    public Text emfText;

    public Text ghostTextText;
    public Text wordByGhost;
    public Text randomNumbers;

    public Button scanNowButton;

    public GameObject ratingPanel;
    public GameObject StartPanel;

    public bool shake1;
    public bool shake2;
    public bool shake3;

    public AudioSource audioWord;

    /// <summary>
    /// One-based index of the ghost that shakeGhost moves; shakeGhost subtracts 1, so it must be
    /// set before the repeating invoke starts.
    /// </summary>
    private int currentShakingGhost;

    /// <summary>
    /// Exactly four entries are expected: disableAllGhosts touches indices 0 to 3, and
    /// UpdateGhostRandomNumbers reads 0 and 1 every tick.
    /// </summary>
    public GameObject[] ghost = new GameObject[4];
    /// <summary>
    /// randomX and randomY each hold eight values to match Random.Range(0, 8), whose integer upper
    /// bound is exclusive. The two indices are drawn separately, so x and y values are mixed rather
    /// than paired.
    /// </summary>
    private float[] randomX = new float[] {0.96f, -0.83f, -0.48f, 0.46f, 0.01f,
        1.292f, -1.006f, -1.6f};
    private float[] randomY = new float[] {0.68f, -0.58f, 0.81f, 0.44f, -0.12f,
        -1.394f, 1.96f, 1.475f};

    /// <summary>
    /// Kept at exactly 90 characters: Start fills it with dashes, and each tick removes one symbol
    /// and appends one.
    /// </summary>
    private List<char> ghostText = new List<char>();

    private bool isShowingGhost;

    private Coroutine disableGhostWord;

    private float shakeAmount = 10f;

    /// <summary>
    /// Game time of the next one-second tick, compared against the scaled Time.time.
    /// </summary>
    private float nextUpdate = 1f;

    private string[] listOfGhostWords = new string[] {"being", "demon", "angel",
        "haunt", "danger", "run", "get", "out", "manifestation",
        "other", "other side", "shadow", "spirit world", "paranormal",
        "buy", "sell", "daughter", "son", "wife", "husband",
        "mother", "father", "no", "yes", "afo", "location", "home",
        "school", "job", "warning", "fail", "exist", "die", "dead", "undead",
        "waiting", "gun", "hide", "seek", "murder", "here", "is", "coming", "evil",
        "heaven", "hell", "satan", "horns", "red", "blood", "kill", "killing",
        "massacre", "light", "dark", "cold", "freezing", "hot", "burn", "burning", "over",
        "stop", "close", "amulet", "astral", "call", "channel", "crisis", "deja vu", "doppelganger",
        "exorcism", "true", "false", "hunt", "hallucination", "hypnosis", "dream", "near death",
        "out of body", "floating", "psychic", "white noise", "ritual", "five pointed star",
        "bad smell", "burn it", "hello", "is that you?", "no name", "forgotten", "haunted", "house",
        "remember me?", "behind you", "watching you", "feels home", "no water", "i am back",
        "not okay", "stop that"};

    private void Awake()
    {
        AndroidTool.single.IniVersion();
    }

    public void Qudao_CallBack()
    {
        MoreGameButton.SetActive(true);
    }

    // Start is called before the first frame update
    public void Start()
    {
        // showGhosts reads this counter at the end of each round, so it is created at 0 on first
        // launch.
        if (!PlayerPrefs.HasKey("GameNumber"))
        {
            PlayerPrefs.SetInt("GameNumber", 0);
        }
        // 90 characters render as five rows of 18 in getListContent.
        for (int i = 0; i < 90; i++)
        {
            ghostText.Add('-');
        }
    }

    public void StartButtonOnClick()
    {
        StartPanel.SetActive(false);
        AndroidTool.single.Ad2Func();
    }

    public void MoreGameOnClick()
    {
        AndroidTool.single.MoreGame();
    }

    public void YinIsOnClick()
    {
        AndroidTool.single.YinSi();
    }

    public void KeFuOnClick()
    {
        AndroidTool.single.KeFu();
    }

    public void scanNow()
    {
        scanNowText.gameObject.SetActive(false);
        scanNowButton.gameObject.SetActive(false);

        CircleOutlineAnimator.SetBool("transitionOut", true);
        BgCircleAnimator.SetBool("transitionOut", true);

        StartCoroutine(waitKaro());
        
    }

    private void shakeGhost()
    {
        // Steps toward a random point within radius shakeAmount (10) of the world origin, at most
        // 5 * deltaTime per call, so each 0.8-second invoke nudges the ghost rather than
        // teleporting it. The target has z = 0, so the ghost also drifts away from its starting
        // depth of -2.
        ghost[currentShakingGhost - 1].transform.position = Vector3.MoveTowards(ghost[currentShakingGhost - 1].transform.position,
            (Vector3)UnityEngine.Random.insideUnitCircle * shakeAmount, 5f * Time.deltaTime);
    }

    private float getRandomX()
    {
        int index = Random.Range(0, 8);
        print("Random x: " + index);
        return randomX[index];
    }

    private float getRandomY()
    {
        int index = Random.Range(0, 8);
        print("Random y: " + index);
        return randomY[index];
    }

    private int calculateNumberOfGhosts()
    {
        // roll is 1..10: rolls 1–3 give one ghost (30%), 4–6 two (30%), 7–9 three (30%) and 10
        // four (10%).
        int roll = Random.Range(1, 11);
        if (roll < 4)
        {
            return 1;
        }
        else if (roll < 7)
        {
            return 2;
        }
        else if (roll <= 9)
        {
            return 3;
        }
        return 4;
    }

    private float calculateWaitingTime()
    {
        return Random.Range(0f, 13f);
    }

    private float initWaitingTime()
    {
        return Random.Range(3f, 25f);
    }

    private float timeBetweenGhosts()
    {
        return Random.Range(1.2f, 8f);
    }

    private void initializeGhost(GameObject ghost, int ghostNumber)
    {
        // The z value of -2 is the ghost's starting depth, which shakeGhost then moves toward 0.
        ghost.transform.position = new Vector3(getRandomX(), getRandomY(), -2f);
        ghost.SetActive(true);
        // Shaking starts after 1 second and repeats every 0.8 seconds of scaled time. showGhosts
        // calls CancelInvoke before each new ghost, so only the latest ghost shakes.
        InvokeRepeating("shakeGhost", 1f, 0.8f);
    }

    private void disableAllGhosts()
    {
        // Each ghost must carry a GhostClick component; its values are cleared on all four before
        // any of them is deactivated.
        ghost[0].GetComponent<GhostClick>().clearValues();
        ghost[1].GetComponent<GhostClick>().clearValues();
        ghost[2].GetComponent<GhostClick>().clearValues();
        ghost[3].GetComponent<GhostClick>().clearValues();


        ghost[0].SetActive(false);
        ghost[1].SetActive(false);
        ghost[2].SetActive(false);
        ghost[3].SetActive(false);
    }

    private int[] RandomizeArray(int[] arr)
    {
        // Range(0, i) excludes i, so every element swaps with an earlier slot and none stays at
        // its starting index. The array is shuffled in place and the same instance is returned.
        for (int i = arr.Length - 1; i > 0; i--)
        {
            int swapIndex = UnityEngine.Random.Range(0, i);
            int value = arr[i];
            arr[i] = arr[swapIndex];
            arr[swapIndex] = value;
        }
        return arr;
    }

    private IEnumerator showGhosts()
    {
        locatorMain.SetActive(true);
        radar.SetActive(true);
        scanAgain.SetActive(false);
        ghostTextText.gameObject.SetActive(true);
        randomNumbers.gameObject.SetActive(true);

        scanningText.text = "扫描中...";

        // WaitForSeconds uses scaled time; at the 1.85 timeScale set before this runs, 25 game
        // seconds take about 13.5 real seconds.
        yield return new WaitForSeconds(initWaitingTime());

        int numberOfGhosts = calculateNumberOfGhosts();

        // While true, UpdateGhostWord can show words and UpdateGhostText uses its higher letter
        // rate.
        isShowingGhost = true;
        for (int numGho = 0; numGho < numberOfGhosts; numGho++)
        {
            CancelInvoke();
            // Set before initializeGhost starts the repeating shake, which reads it.
            currentShakingGhost = numGho + 1;
            initializeGhost(ghost[numGho], numGho + 1);
                         
            yield return new WaitForSeconds(timeBetweenGhosts());
        }

        // Stops the last ghost's shake so that no ghost moves during the dispersal phase.
        CancelInvoke();

        scanningText.text = "聆听中... 点击红点查看更多";

        yield return new WaitForSeconds(1.5f);

        int[] orderOfDispersal = new int[] {0,1,2,3};

        orderOfDispersal = RandomizeArray(orderOfDispersal);

        isShowingGhost = false;
        // Indices beyond the ghost count are skipped without waiting. With two ghosts, for
        // example, only slots 0 and 1 pause 0–13 seconds and then disappear, in shuffled order.
        for (int li = 0; li < 4; li++)
        {
            // No ghost
            if (orderOfDispersal[li] > numberOfGhosts - 1)
            {
               continue;
            }
            
            yield return new WaitForSeconds(calculateWaitingTime());
            ghost[orderOfDispersal[li]].SetActive(false);
        }

        disableAllGhosts();

        int gameNumber = PlayerPrefs.GetInt("GameNumber");
        gameNumber++;

        PlayerPrefs.SetInt("GameNumber", gameNumber);
        
        // The counter persists across sessions. Starting from an even stored value, the first
        // round makes it odd and the coroutine runs again; the second makes it even and shows the
        // prompt, so each scan gives two rounds.
        if (gameNumber % 2 != 0)
        {
            StartCoroutine(showGhosts());
        }
        else
        {
            print("TRY AGAIN");

            ghostTextText.gameObject.SetActive(false);
            randomNumbers.gameObject.SetActive(false);
            locatorMain.SetActive(false);

            scanningText.text = "点击再次扫描";
            scanAgain.SetActive(true);
            AndroidTool.single.Ad2Func();
        }
    }

    /// <summary>
    /// Re-enters the ghost phase directly, skipping the intro animations, and keeps whatever
    /// timeScale is current.
    /// </summary>
    public void scanAgainButton()
    {
        StartCoroutine(showGhosts());
    }

    

    private IEnumerator waitKaro()
    {
        yield return new WaitForSeconds(2f);

        radar.SetActive(true);
        StartCoroutine(initAnimationShizz());
    }

    private IEnumerator initAnimationShizz()
    {
        // Doubling timeScale also halves every WaitForSeconds below in real time, so each
        // 3.5-second step lasts 1.75 real seconds.
        Time.timeScale = 2;
        scanningText.gameObject.SetActive(true);

        scanningText.text = "检测磁场...";
        CircleOutlineAnimator.SetBool("magneticField", true);
        yield return new WaitForSeconds(3.5f);

        CircleOutlineAnimator.SetBool("magneticField", false);

        scanningText.text = "扫描频率...";
        streaks.SetActive(true);
        yield return new WaitForSeconds(3.5f);

        scanningText.text = "计算 磁场强度...\n";

        emfAnimator.gameObject.SetActive(true);

        // The needle is triggered one way and then the other after a second, so it always swings
        // both directions, in random order.
        bool isLeft = false;
        if (UnityEngine.Random.Range(0,2) < 1)
        {
            emfAnimator.SetTrigger("left");
            isLeft = true;
        }
        else
        {
            emfAnimator.SetTrigger("right");
        }
        yield return new WaitForSeconds(1);

        if (isLeft)
        {
            emfAnimator.SetTrigger("right");
        }
        else
        {
            emfAnimator.SetTrigger("left");
        }
        yield return new WaitForSeconds(3);
        print("Disabling now");
        emfAnimator.gameObject.SetActive(false);

        // The value runs from 0.2 to 3.5. Below 1 picks the first label and 1 up to 2.5 the
        // second; 2.5 and above keeps the default, so 1.7 falls into the middle band.
        float randomEmf = UnityEngine.Random.Range(0.2f, 3.5f);
        emfText.gameObject.SetActive(true);
        string strength = "强壮";

        if (randomEmf < 1)
        {
            strength = "虚弱";
        }
        else if (randomEmf < 2.5f)
        {
            strength = "中等";
        }
        emfText.text = "磁场强度: " + randomEmf + "毫高斯\n" + "磁场: "
            + strength;

        yield return new WaitForSeconds(2);

        scanningText.text = "扫描中...\n";
        locatorMain.SetActive(true);
        emfText.gameObject.GetComponent<Animator>().SetBool("transitionOut",true);

        yield return new WaitForSeconds(3);

        emfText.gameObject.SetActive(false);
        // This scale stays in effect for showGhosts and every later round, since nothing here
        // resets it.
        Time.timeScale = 1.85f;
        StartCoroutine(showGhosts());
        

    }

    private string getListContent(List<char> charList)
    {
        string totalString = string.Empty;

        // Counts characters in the current row; after the 18th a newline is appended, so 90
        // characters give five rows, the last one ending in a newline.
        int startNewLine = 0;

        charList.ForEach(delegate (char ch)
        {
            totalString += ch.ToString();
            startNewLine++;
            if (startNewLine == 18)
            {
                totalString += "\n";
                startNewLine = 0;
            }
        });

        return totalString;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time >= nextUpdate)
        {
            // Snaps to the next whole second, so a frame at 3.4 schedules the next tick for 4.0.
            // Ticks follow scaled time, so at timeScale 2 they come every half real second.
            nextUpdate = Mathf.FloorToInt(Time.time) + 1;
            UpdateEverySecond();

        }
    }

    private void UpdateEverySecond()
    {
        UpdateGhostText();

        UpdateGhostWord();

        UpdateGhostRandomNumbers();
    }

    private void UpdateGhostWord()
    {
        // Range(1, 50) yields 1..49, so a word appears on about 4 of 49 ticks, only while ghosts
        // are appearing.
        if (isShowingGhost && UnityEngine.Random.Range(1, 50) < 5)
        {
            audioWord.Play();
            wordByGhost.gameObject.SetActive(true); 
            wordByGhost.text = listOfGhostWords[Random.Range(0, listOfGhostWords.Length)].ToUpper();
            // Cancels any pending hide timer before starting a fresh one.
            if (disableGhostWord != null)
            {
                StopCoroutine(disableGhostWord);
            }
            disableGhostWord = StartCoroutine(DisableGhostWord());
        }
    }

    private void UpdateGhostRandomNumbers()
    {
        // Shows four lines: the x and y of the first two ghosts, each with up to 0.0045 of jitter.
        // The positions are read even while those ghosts are inactive.
        float x = ghost[0].transform.position.x + UnityEngine.Random.Range(0f, 0.0045f);
        float y = ghost[0].transform.position.y + UnityEngine.Random.Range(0f, 0.0045f);
        randomNumbers.text = x.ToString() + "\n" + y.ToString();
        x = ghost[1].transform.position.x + UnityEngine.Random.Range(0f, 0.0045f);
        y = ghost[1].transform.position.y + UnityEngine.Random.Range(0f, 0.0045f);
        randomNumbers.text += "\n" + x.ToString() + "\n" + y.ToString();
    }

    private IEnumerator DisableGhostWord()
    {
        // UpdateGhostWord stops this timer when a newer word appears, so the newest word shows for
        // the full ten seconds.
        yield return new WaitForSeconds(10);
        wordByGhost.gameObject.SetActive(false);
    }

    private void UpdateGhostText()
    {
        int roll = UnityEngine.Random.Range(1, 21);
        char symbol = ((UnityEngine.Random.Range(0, 2) != 0) ? '.' : '-');
        char[] letters = new char[5] { 'x', 'P', 'D', 'p', 's' };
        // The threshold is 4 normally and 8 while ghosts appear; roll is 1..20, so a letter is
        // chosen at 15% and 35% rates.
        int letterThreshold = ((!isShowingGhost) ? 4 : 8);
        if (roll < letterThreshold)
        {
            symbol = letters[UnityEngine.Random.Range(0, 5)];
        }
        // Dropping the first symbol and appending one makes the text scroll left by one character
        // per tick while keeping 90 characters.
        ghostText.RemoveAt(0);
        ghostText.Add(symbol);
        ghostTextText.text = getListContent(ghostText);
    }

    public void showRating()
    {
        // Only activates the panel; nothing in this class hides it again.
        ratingPanel.SetActive(true);
    }

}
