/*
 * Appends a Shift_JIS CSV log of a typing session to fileName, a relative path resolved against
 * the working directory. StartLog writes the settings, the target words and a column header;
 * PushLog writes one row per cell pick; LoopLog writes one row when a cell scan is abandoned;
 * GameOver writes a summary. Each method opens, writes and closes the file itself, so no stream is
 * held between calls. PushPastTime keeps the time of the last logged row, so DeltaTime measures
 * the gap between rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class MakeLog : MonoBehaviour {

    public string fileName = "TypingGameLog.csv";	//CSVとして出力するときのファイル名
    private float PushPastTime;
    
    void Start()
    {
        PushPastTime = 0;
    }
    void Update()
    {
        
    }

    /// <summary>
    /// wordSize sets how many words are written and must not exceed the length of the Dictionary
    /// array used for the current mode; the header line reads setTime and wordSize from
    /// MakeTypingBoard rather than using the parameter.
    /// </summary>
    public void StartLog(int wordSize)
    {
        StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding("SHIFT_JIS"));

        sw.Write(System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
        sw.Write(",");
        sw.Write("ScanSpeed");
        sw.Write(",");
        sw.Write(MakeTypingBoard.setTime);
        sw.Write(",");
        sw.Write("setWordCount");
        sw.Write(",");
        sw.Write(MakeTypingBoard.wordSize);
        sw.Write(",");
        sw.Write("\n");

        sw.Write("指定文字列");
        sw.Write(",");

        for (int i = 0; i < wordSize; i++)
        {
            if (MakeTypingBoard.isObjectWords)
            {
                sw.Write(Dictionary.words[i]);
                sw.Write(",");
            }
            else
            {
                sw.Write(Dictionary.randomWords[i]);
                sw.Write(",");
            }
        }
        sw.Write("\n");
        
        // Column names for the rows that PushLog and LoopLog write; their write order must match
        // this order.
        sw.Write("TotalTime");
        sw.Write(",");
        sw.Write("GameTime");
        sw.Write(",");
        sw.Write("DeltaTime");
        sw.Write(",");

        sw.Write("Line");
        sw.Write(",");
        sw.Write("Row");
        sw.Write(",");

        sw.Write("PushedStr");
        sw.Write(",");
        sw.Write("TargetStr");
        sw.Write(",");
        
        sw.WriteLine("isAns");

        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Writes Time.time, the time since scene load and the gap since the previous row, then line
    /// before row to match the header, then both characters and 1 if they are equal, else 0.
    /// </summary>
    public void PushLog(int row, int line, string pushedStr, string targetStr)
    {
        StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding("SHIFT_JIS"));

        sw.Write(Time.time.ToString("f3"));
        sw.Write(",");
        sw.Write(Time.timeSinceLevelLoad.ToString("f3"));
        sw.Write(",");
        // If the previous row was logged at 12.400 s and this press comes at 13.150 s, DeltaTime
        // is 0.750.
        sw.Write((Time.timeSinceLevelLoad - PushPastTime).ToString("f3"));
        sw.Write(",");

        sw.Write(line);
        sw.Write(",");
        sw.Write(row);
        sw.Write(",");

        sw.Write(pushedStr);
        sw.Write(",");
        sw.Write(targetStr);
        sw.Write(",");
        if (pushedStr == targetStr)
        {
            sw.Write("1");
        }
        else
        {
            sw.Write("0");
        }
        sw.WriteLine();

        sw.Flush();
        sw.Close();

        // Set after writing, so the next row is measured from this one.
        PushPastTime = Time.timeSinceLevelLoad;
    }

    /// <summary>
    /// Leaves the Line column empty, puts the row index under Row and "loop" under PushedStr; like
    /// PushLog, it resets PushPastTime.
    /// </summary>
    public void LoopLog(int row)
    {
        StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding("SHIFT_JIS"));

        sw.Write(Time.time.ToString("f3"));
        sw.Write(",");
        sw.Write(Time.timeSinceLevelLoad.ToString("f3"));
        sw.Write(",");
        sw.Write((Time.timeSinceLevelLoad - PushPastTime).ToString("f3"));
        sw.Write(",");

        sw.Write(",");
        sw.Write(row);
        sw.Write(",");

        sw.Write("loop");
        sw.WriteLine();

        sw.Flush();
        sw.Close();
        PushPastTime = Time.timeSinceLevelLoad;
    }

    /// <summary>
    /// Records the elapsed scene time and MakeTypingBoard.missCount, then a blank line that
    /// separates sessions in the appended file.
    /// </summary>
    public void GameOver()
    {
        StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding("SHIFT_JIS"));

        sw.Write("Gametime");
        sw.Write(",");
        sw.Write(Time.timeSinceLevelLoad.ToString("f3"));
        sw.Write(",");

        sw.Write("Miss");
        sw.Write(",");
        sw.Write(MakeTypingBoard.missCount);
        sw.WriteLine();

        sw.WriteLine();

        sw.Flush();
        sw.Close();
    }
}
