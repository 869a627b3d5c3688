// Stand-in for Unity's engine (not Unity): time, input, application and scene loading, screen,
// log, resources, immediate-mode GUI and the simple physics step.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		/// <summary>Runs on whatever timeScale is.</summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void Reset()
		{
			deltaTime = time = fixedTime = timeSinceLevelLoad = realtimeSinceStartup = 0;
			frameCount = 0; timeScale = 1; fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode { None, Escape, R, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

	/// <summary>Each button, key and axis is set for the one frame the host gives it.</summary>
	public static class Input
	{
		public static bool GetButtonDown(string buttonName) => Engine.ButtonsDown.Contains(buttonName);
		public static bool GetButtonUp(string buttonName) => Engine.ButtonsUp.Contains(buttonName);
		public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown(string name) => Engine.Keys.Contains(name);
		/// <summary>
		/// Every axis but the scroll wheel reads 0, including Horizontal and Vertical, which Unity
		/// maps to keys and sticks.
		/// </summary>
		public static float GetAxisRaw(string axisName) => axisName == "Mouse ScrollWheel" ? Engine.Wheel : 0;
	}

	public static class Application
	{
		public static bool isWebPlayer => false;
		public static bool isEditor => false;
		public static bool isConsolePlatform => false;
		public static int loadedLevel => Engine.loadedLevel;
		/// <summary>A folder under the working directory.</summary>
		public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "Data");
		public static void LoadLevel(int index) => Engine.RequestLoad(index, false);
		public static void LoadLevel(string name) => Engine.RequestLoad(Array.IndexOf(Engine.SceneNames, name), false);
		public static void LoadLevelAdditive(int index) => Engine.RequestLoad(index, true);
		public static void Quit() => Engine.Quit();
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1600 by 900 and settable, unlike Unity, where Screen.width and Screen.height
		/// are read-only and give the real window size.
		/// </summary>
		public static int width { get; set; } = 1600;
		public static int height { get; set; } = 900;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.Resources.TryGetValue(path, out var o) ? o : null;
	}

	/// <summary>Nothing is drawn; the matrix is kept as Unity keeps it.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUI.matrix = Matrix4x4.TRS(pivotPoint, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-(Vector3)pivotPoint, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	/// <summary>No collision detection: bodies move by their velocity, gravity and forces.</summary>
	public static class Physics
	{
		const float Gravity = -9.81f;
		/// <summary>The project's 3D gravity, which Rigidbody bodies fall by.</summary>
		public static Vector3 gravity { get; set; } = new Vector3(0, Gravity, 0);

		internal static void Reset() => gravity = new Vector3(0, Gravity, 0);

		internal static void Step(List<GameObject> objects, float dt)
		{
			foreach (var go in objects.Where(o => o.Alive))
			{
				var body = go.GetComponent<Rigidbody>();
				if (body != null)
				{
					var v = body.velocity + body.force / body.mass * dt;
					if (body.useGravity) v += gravity * dt;
					body.force = Vector3.zero;
					body.velocity = v;
					go.transform.position += v * dt;
				}
				var body2 = go.GetComponent<Rigidbody2D>();
				if (body2 != null)
				{
					var v = body2.velocity;
					v.y += Gravity * body2.gravityScale * dt;
					body2.velocity = v;
					go.transform.position += (Vector3)v * dt;
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
	}
}
