/*
 * Runs a one-switch scanning typing game on a 15-by-5 grid of kana buttons. A highlight steps
 * across the columns every setTime seconds; a first Fire1 press locks the column and starts
 * stepping through its five cells; a second press picks the lit cell. The parity of pushCount
 * tells which of the two phases is active. Each picked character is compared with the next
 * character of the current theme word, and after the last character of the last word the grid is
 * destroyed and the game ends. Settings and word mode come from statics that the menu scripts set;
 * MakeLog, when it is fetched, records each pick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class MakeTypingBoard : MonoBehaviour {

    public GameObject ButtonPrefab;
    public GameObject ThemeGameObject;
    GameObject themeTextGameObject;

    /// <summary>
    /// Seconds since the highlight last moved or a press happened; Update compares it with setTime.
    /// </summary>
    float timeCount;
    int lineCount;
    int rowCount;
    /// <summary>
    /// Counts Fire1 presses, plus one forced step when a cell scan is abandoned; even means column
    /// scanning and odd means cell scanning inside lineCount.
    /// </summary>
    int pushCount;
    int inputCount;
    /// <summary>
    /// Number of times the cell scan has wrapped past cell 4 in the current column; a second wrap
    /// abandons the column.
    /// </summary>
    int loopCount;
    /// <summary>
    /// Character count of the current theme word, set by MakeUpTheme.
    /// </summary>
    int clearLength;
    /// <summary>
    /// Static so MakeLog.GameOver can read it; Start resets it to zero.
    /// </summary>
    static public int missCount;
    int wordCount;

    int ScreenWidth;
    int ScreenHeight;
    string inputString;
    /// <summary>
    /// Set by Button.WordMode: true takes themes from Dictionary.words, false takes five characters
    /// from Dictionary.randomWords.
    /// </summary>
    static public bool isObjectWords;
    bool isGameEnd;
    /// <summary>
    /// Tells the next BlinkButton to flash green instead of red; BlinkButton clears it.
    /// </summary>
    bool isCollectAns;
    bool isLogMake;

    AudioSource audioSource;
    public AudioClip[] AudioClips = new AudioClip[2];


    /// <summary>
    /// Indexed [column, cell]: column i is placed left to right and cell j top to bottom.
    /// </summary>
    GameObject[,] stringButtonGameObject = new GameObject[15, 5];
    GameObject[] textGameObjects = new GameObject[10];
    /// <summary>
    /// Read in column-major order, so the button at column i, cell j shows typingStrings[5*i + j],
    /// and picks are checked against that same index.
    /// </summary>
    public static string[] typingStrings = {
        "あ","い","う","え","お",
        "か","き","く","け","こ",
        "さ","し","す","せ","そ",
        "た","ち","つ","て","と",
        "な","に","ぬ","ね","の",
        "は","ひ","ふ","へ","ほ",
        "ま","み","む","め","も",
        "や","ゆ","よ","ゃ","ゅ",
        "ら","り","る","れ","ろ",
        "わ","を","ん","ょ","っ",
        "が","ぎ","ぐ","げ","ご",
        "ざ","じ","ず","ぜ","ぞ",
        "だ","ぢ","づ","で","ど",
        "ば","び","ぶ","べ","ぼ",
        "ぱ","ぴ","ぷ","ぺ","ぽ",
        "ぁ","ぃ","ぅ","ぇ","ぉ"};
    /// <summary>
    /// Seconds between highlight steps; the menu Slider writes it and MakeLog records it.
    /// </summary>
    public static float setTime = 0.5f;

    public static int wordSize = 3;
    /// <summary>
    /// Holds the current word as one-character strings, filled by MakeUpTheme.
    /// </summary>
    public static string[] theme = new string[10]; 

    Image decisionImage;
    
    MakeLog makeLog;
    
    void Awake()
    {
    }

    void Start()
    {
        timeCount = 0;
        lineCount = 0;
        rowCount = 0;
        inputCount = 0;
        pushCount = 0;
        loopCount = 0;
        wordCount = 0;
        missCount = 0;
        isGameEnd = false;
        isCollectAns = false;
        audioSource = GetComponent<AudioSource>();
        
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;

        // Logging runs only outside the editor and web player; otherwise makeLog stays unassigned.
        if (!Application.isWebPlayer && !Application.isEditor)
        {
            isLogMake = true;
            makeLog = GetComponent<MakeLog>();
        }
        else
        {
            isLogMake = false;
        }

        int stringNum = 0;
        for(int i = 0; i < 15; i++)
        {
            for(int j = 0; j < 5; j++)
            {
                // With a 1920-pixel-wide screen, usable width is 1728, each button is 1728/16 =
                // 108 square and columns step 1728/15 = 115 (integer division), so column 0 sits
                // at x = -768 and column 14 at x = 842; cells step down by ScreenHeight/9.
                stringButtonGameObject[i,j] = (GameObject)Object.Instantiate(ButtonPrefab, Vector3.zero, transform.rotation); 
                stringButtonGameObject[i,j].transform.name = "StringButton" + i + j;
                stringButtonGameObject[i,j].transform.SetParent(gameObject.transform,false);
                // Moving each button to the first sibling index makes it draw behind theme text
                // objects that are added later.
                stringButtonGameObject[i,j].transform.SetSiblingIndex(0);
                
                stringButtonGameObject[i, j].GetComponent<RectTransform>().sizeDelta = 
                    new Vector2((ScreenWidth - ScreenWidth / 10) / 16, 
                                (ScreenWidth - ScreenWidth / 10) / 16);
                                

                stringButtonGameObject[i, j].GetComponent<RectTransform>().localPosition =
                    new Vector3(-ScreenWidth / 2 + ScreenWidth / 10 + ((ScreenWidth - ScreenWidth / 10)) / 15 * i,
                                -ScreenHeight / 9 * j,0);

                stringButtonGameObject[i, j].GetComponentInChildren<Text>().text = typingStrings[stringNum];
                
                stringNum++;
            }
        }

        // Lights column 0 before scanning starts, so the first timer step clears it and moves on
        // to column 1.
        ButtonSetUp();
        MakeUpTheme();

        // Unity's object truth test skips this when no MakeLog was fetched.
        if (makeLog)
        {
            makeLog.StartLog(wordSize);
        }
    }

    void Update()
    {
        // Timer step: runs once timeCount passes setTime while the game is running; the parity of
        // pushCount decides which highlight moves.
        if (setTime - timeCount < 0 && !isGameEnd)
        {
            // Column phase: clear the current column, advance lineCount through 0..14 with a wrap
            // from 14 back to 0, and light the new column.
            if(pushCount%2 == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    stringButtonGameObject[lineCount, i].GetComponent<Image>().color = Color.white;
                }
                if(lineCount < 14)
                {
                    lineCount++;
                }
                else
                {
                    lineCount = 0;
                }
                
                for (int i = 0; i < 5; i++)
                {
                    stringButtonGameObject[lineCount, i].GetComponent<Image>().color = Color.yellow;
                }
                
            }
            else
            {
                // Cell phase: move the single lit cell down; after cell 4 it wraps to cell 0 once,
                // and on the second wrap the column is given up.
                if(rowCount < 4)
                {
                    rowCount++;
                }
                else
                {
                    // Second wrap: log it, clear cell 4, light the whole column again and make
                    // pushCount even, so column scanning resumes from the same column with no
                    // sound.
                    if (loopCount > 0)
                    {
                        if (isLogMake)
                        {
                            makeLog.LoopLog(rowCount);
                        }
                        stringButtonGameObject[lineCount, 4].GetComponent<Image>().color = Color.white;
                        ButtonSetUp();
                        pushCount++;
                        loopCount = 0;
                        timeCount = 0;
                        return;
                    }
                    loopCount++;
                    rowCount = 0;
                }
                // The new cell is lit before the previous one is cleared; after a wrap to 0 the
                // previous cell is 4.
                stringButtonGameObject[lineCount, rowCount].GetComponent<Image>().color = Color.yellow;
                if(rowCount == 0)
                {
                    stringButtonGameObject[lineCount, 4].GetComponent<Image>().color = Color.white;
                }
                else
                {
                    stringButtonGameObject[lineCount, rowCount - 1].GetComponent<Image>().color = Color.white;
                }
            }


            timeCount = 0;
        }
        if (!isGameEnd)
        {
            // The timer only runs during play, so it stops once the game ends.
            timeCount += Time.deltaTime;
        }

        if ((Input.GetButtonDown("Fire1")) && (!isGameEnd))
        {
            pushCount++;
            // Resetting the timer gives the next step a full setTime after the press.
            timeCount = 0;
            // An even count after the increment means this press is the second of a pair, the cell
            // pick.
            if (pushCount % 2 == 0)
            {
                if (isLogMake)
                {
                    // The pick is logged before it is judged, so every pick gets a row whether it
                    // is right or wrong.
                    makeLog.PushLog(rowCount, lineCount, typingStrings[5*lineCount+rowCount], theme[inputCount]);
                }
                if (typingStrings[5 * lineCount + rowCount] == theme[inputCount])
                {
                    audioSource.clip = AudioClips[0];
                    isCollectAns = true;
                    // StartCoroutine runs BlinkText up to its first yield at once, so the blink
                    // takes the text at inputCount before the increment below.
                    if (inputCount < clearLength - 1)
                    {
                        StartCoroutine("BlinkText");
                        inputCount++;
                    }
                    else
                    {
                        // Last character of the last word: destroy the grid, stop the camera's
                        // audio, show EndText and end the game; the return skips the reset below,
                        // which would touch the destroyed buttons.
                        if(wordCount >= wordSize - 1)
                        {
                            audioSource.clip = AudioClips[2];
                            for (int i = 0; i < 15; i++)
                            {
                                for (int j = 0; j < 5; j++)
                                {
                                    Destroy(stringButtonGameObject[i, j]);
                                }
                            }
                            
                            textGameObjects[inputCount].GetComponent<Text>().color = Color.white;

                            GameObject.Find("Main Camera").GetComponent<AudioSource>().Stop();

                            GameObject.Find("EndText").GetComponent<Text>().enabled = true;
                            isGameEnd = true;
                            audioSource.Play();
                            return;
                        } else {
                            // Last character of an earlier word: remove this word's text objects
                            // and build the next word from the new wordCount.
                            wordCount++;
                            inputCount = 0;
                            for (int i = 0; i < clearLength; i++)
                            {
                                Destroy(textGameObjects[i]);
                            }
                            MakeUpTheme();
                        }
                    }
                
                }
                else
                {
                    // A wrong pick only counts a miss; inputCount stays the same, so the same
                    // character is expected again.
                    missCount++;
                }

                // BlinkButton colours the picked button green or red by isCollectAns, then white.
                decisionImage = stringButtonGameObject[lineCount, rowCount].GetComponent<Image>();
                StartCoroutine("BlinkButton");

                // After any pick, scanning starts again from column 0, cell 0.
                rowCount = 0;
                lineCount = 0;
                loopCount = 0;
                ButtonSetUp();
            }
            else
            {
                // First press of a pair: clear the column highlight and light only cell 0, so cell
                // scanning starts at the top.
                rowCount = 0;

                for (int i = 0; i < 5; i++)
                {
                    stringButtonGameObject[lineCount, i].GetComponent<Image>().color = Color.white;
                }

                stringButtonGameObject[lineCount, rowCount].GetComponent<Image>().color = Color.yellow;
                audioSource.clip = AudioClips[1];
            }
            audioSource.Play();
        } else if (Input.GetButtonDown("Fire1") && isGameEnd){

            // After the end, Fire1 loads scene 0; at any time, r loads scene 1 and Escape loads
            // scene 0.
            SceneManager.LoadScene(0);
        }
        
        if (Input.GetKeyDown("r"))
        {
            SceneManager.LoadScene(1);
        }

        if (Input.GetKeyDown("escape"))
        {
            SceneManager.LoadScene(0);
        }
    }

    /// <summary>
    /// Lights all five cells of column lineCount to mark it as the column being scanned.
    /// </summary>
    void ButtonSetUp()
    {
        for (int i = 0; i < 5; i++)
        {
            stringButtonGameObject[lineCount, i].GetComponent<Image>().color = Color.yellow;
        }
    }

    /// <summary>
    /// Splits the word at wordCount into one-character strings in theme, sets clearLength, and
    /// builds one centred text object per character a fifth of the screen height above centre.
    /// </summary>
    void MakeUpTheme()
    {
        if (isObjectWords)
        {
            string themeString = Dictionary.words[wordCount];

            for(int i = 0; i < themeString.Length; i++)
            {
                theme[i] = themeString[i].ToString();
            }

            clearLength = themeString.Length;
        } else
        {
            // Random mode always uses the first five characters of the entry.
            clearLength = 5;
            for(int i = 0; i < clearLength; i++)
            {
                theme[i] = Dictionary.randomWords[wordCount][i].ToString();
            }
        }

        // At 1920 pixels wide with 3 characters, themeWidth = 1728/6 = 288, which places the
        // characters at x = -288, 0 and 288.
        int themeWidth = (ScreenWidth - ScreenWidth / 10) / (clearLength + 3);
        for(int i = 0; i < clearLength; i++)
        {
            textGameObjects[i] = (GameObject)Object.Instantiate(ThemeGameObject, transform.position, transform.rotation);
            textGameObjects[i].transform.SetParent(gameObject.transform, false);
            textGameObjects[i].GetComponent<RectTransform>().sizeDelta = new Vector2(themeWidth, themeWidth);
            textGameObjects[i].GetComponent<RectTransform>().localPosition = new Vector3(-themeWidth * (clearLength - 1) / 2 + themeWidth * i, ScreenHeight / 5,0);
            textGameObjects[i].GetComponent<Text>().text = theme[i];
        }
    }

    /// <summary>
    /// Flashes the picked button for 0.2 s of scaled game time, then sets it white.
    /// </summary>
    private IEnumerator BlinkButton()
    {
        if (isCollectAns)
        {
            decisionImage.color = Color.green;
            isCollectAns = false;
        }
        else
        {
            decisionImage.color = Color.red;
        }
        yield return new WaitForSeconds(0.2f);

        decisionImage.color = Color.white;
        yield return null;
    }

    /// <summary>
    /// Flashes the current theme character black for 0.2 s, then sets it back to white.
    /// </summary>
    private IEnumerator BlinkText()
    {
        Text text = textGameObjects[inputCount].GetComponent<Text>();

        text.color = Color.black;
        yield return new WaitForSeconds(0.2f);

        text.color = Color.white;
        yield return null;
    }


    /// <summary>
    /// Writes the summary row when this object is destroyed, such as by a scene load, which closes
    /// off the logged session.
    /// </summary>
    public void OnDestroy()
    {
        if (isLogMake)
        {
            makeLog.GameOver();
        }
    }

}
