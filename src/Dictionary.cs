/*
 * Loads a newline-separated word list from a text asset into a shared static array and shuffles it
 * once on Awake. When MakeTypingBoard.isObjectWords is false, it also fills randomWords with
 * strings built from MakeTypingBoard's characters.
 */
using UnityEngine;

public class Dictionary : MonoBehaviour
{
    public TextAsset resouce;
    public static string[] words;
    public static string[] randomWords = new string[10];

    public string GetRandomWord()
    {
        // The integer Random.Range excludes its upper bound, so every index falls inside words.
        return words[Random.Range(0, words.Length)];
    }

    void Awake()
    {
        LoadDictionary();

        System.Random Rnd = new System.Random();
        int index = words.Length;
        // This is a Fisher-Yates shuffle: each pass swaps the last unshuffled slot with a random
        // slot at or before it.
        while (index > 1)
        {
            index--;
            int rndindex = Rnd.Next(index + 1);
            string temp = words[rndindex];
            words[rndindex] = words[index];
            words[index] = temp;
        }

        if(!MakeTypingBoard.isObjectWords) {
            // randomWords holds 10 entries, so wordSize must not exceed 10.
            for (int i = 0; i < MakeTypingBoard.wordSize; i++)
            {
                // Each word starts afresh and becomes five random characters.
                randomWords[i] = "";
                for (int j = 0; j < 5; j++)
                {
                    // The indices run from 0 to 74, because 75 is excluded.
                    randomWords[i] += MakeTypingBoard.typingStrings[Random.Range(0, 75)];
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void LoadDictionary()
    {
        // Stripping carriage returns first lets CRLF text split cleanly on '\n'.
        string allWords = resouce.text.Replace("\r", string.Empty);
        char[] delimeters = { '\n' };
        words = allWords.Split(delimeters);
    }
}
