/*
 * Number keys 1–5 load the scenes at those build indices, and Escape loads scene 0.
 */
using UnityEngine;

public class Switchscene : MonoBehaviour {

		void Update () {
				// 何らかのキーが押されたら
				if (Input.GetKeyDown ("1")) // キー入力判定
						Application.LoadLevel (1);
		if (Input.GetKeyDown ("2")) // キー入力判定
						Application.LoadLevel (2);
				if (Input.GetKeyDown ("3")) // キー入力判定
						Application.LoadLevel (3);
				if (Input.GetKeyDown ("4")) // キー入力判定
						Application.LoadLevel (4);
				if (Input.GetKeyDown ("5")) // キー入力判定
						Application.LoadLevel (5);
				// GetKey repeats every frame while the key is held, unlike GetKeyDown above.
				if (Input.GetKey (KeyCode.Escape))
						Application.LoadLevel (0);
		}
}
