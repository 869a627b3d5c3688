/*
 * Binds a menu UI slider to one static setting of MakeTypingBoard: caseNum 0 maps it to the scan
 * interval setTime, any other value maps it to wordSize, and ValText shows the result. Start sets
 * the slider from the current static, and Update writes the slider's value back every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Slider : MonoBehaviour {

    UnityEngine.UI.Slider slider;

    public int caseNum;
    public Text ValText;
    // Use this for initialization
    void Start()
    {
	    slider = GetComponent<UnityEngine.UI.Slider>();
        if(caseNum == 0)
        {
            // Inverse of the mapping in Update: setTime 0.5 gives slider 2, and slider 2 gives 0.2
            // + 0.3 = 0.5.
            slider.value = MakeTypingBoard.setTime * 10 - 3;
        }else
        {
            slider.value = MakeTypingBoard.wordSize - 1;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (caseNum == 0)
        {
            MakeTypingBoard.setTime = slider.value * 0.1f + 0.3f;
            ValText.text = "スキャンそくど：" + (slider.value * 0.1f + 0.3f).ToString("f1");
        }
        else
        {
            // Slider value 2 gives wordSize 3; the cast drops any fractional part.
            MakeTypingBoard.wordSize = (int)slider.value + 1;
            ValText.text = "たんごすう：" + (slider.value + 1).ToString("f0");
        }

        if (Input.GetKeyDown("escape"))
        {
            SceneManager.LoadScene(0);
        }
    }
}
