// A small working replacement of the EZCameraShake package, written from this project's callers:
// only the members they call, doing the real work of moving the camera.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake {
	/// <summary>
	/// On the camera: moves it from its rest position by the sum of its shakes' offsets.
	/// </summary>
	public class CameraShaker : MonoBehaviour {
		public static CameraShaker Instance;
		List<CameraShakeInstance> shakes = new List<CameraShakeInstance>();
		Vector3 restPosition;

		void Awake () {
			Instance = this;
		}

		void Start () {
			restPosition = transform.position;
		}

		/// <summary>
		/// A sustained shake, kept until it is faded out.
		/// </summary>
		public CameraShakeInstance StartShake(float magnitude, float roughness, float fadeInTime)
		{
			CameraShakeInstance shake = new CameraShakeInstance(magnitude, roughness);
			shake.StartFadeIn(fadeInTime);
			shakes.Add(shake);
			return shake;
		}

		/// <summary>
		/// Fades in, then out, and is dropped.
		/// </summary>
		public CameraShakeInstance ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
		{
			CameraShakeInstance shake = StartShake(magnitude, roughness, fadeInTime);
			shake.fadeOutAfterIn = fadeOutTime;
			shake.DeleteOnInactive = true;
			return shake;
		}

		void Update () {
			Vector3 offset = Vector3.zero;
			foreach (CameraShakeInstance shake in shakes) offset += shake.UpdateShake();
			shakes.RemoveAll(shake => shake.DeleteOnInactive && shake.Inactive);
			transform.position = restPosition + offset;
		}
	}

	/// <summary>
	/// One shake: smooth noise whose rate follows roughness, times magnitude, fade and ScaleMagnitude.
	/// </summary>
	public class CameraShakeInstance {
		public float ScaleMagnitude = 1;
		public bool DeleteOnInactive;
		internal float fadeOutAfterIn = -1;
		readonly float magnitude, roughness;
		float fade, fadeTarget, fadeSpeed, tick = new System.Random().Next(1000);

		public CameraShakeInstance(float magnitude, float roughness)
		{
			this.magnitude = magnitude;
			this.roughness = roughness;
		}

		internal bool Inactive => fade == 0 && fadeTarget == 0;

		/// <summary>
		/// A time of 0 fades at once.
		/// </summary>
		public void StartFadeIn(float time) => FadeTo(1, time);
		public void StartFadeOut(float time) => FadeTo(0, time);

		void FadeTo(float target, float time)
		{
			fadeTarget = target;
			fadeSpeed = time > 0 ? 1 / time : 0;
			if (time <= 0) fade = target;
		}

		internal Vector3 UpdateShake()
		{
			float change = fadeSpeed * Time.deltaTime;
			fade = fade < fadeTarget ? Math.Min(fadeTarget, fade + change) : Math.Max(fadeTarget, fade - change);
			if (fade == 1 && fadeOutAfterIn >= 0)
			{
				StartFadeOut(fadeOutAfterIn);
				fadeOutAfterIn = -1;
			}
			tick += Time.deltaTime * roughness;
			return new Vector3(Noise(0), Noise(1), Noise(2)) * (magnitude * fade * ScaleMagnitude);
		}

		/// <summary>
		/// Smooth noise in -1..1: two sines of unrelated rates, shifted per axis.
		/// </summary>
		float Noise(int axis) => (MathF.Sin(tick + axis * 7.1f) + MathF.Sin(tick * 2.37f + axis * 3.3f)) / 2;
	}
}
