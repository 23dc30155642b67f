// Stand-in for 2D Toolkit's tk2dSpriteAnimator: plays named clips from its Library frame by frame; a clip the library lacks is a blank 4-frame placeholder.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> Library = new List<tk2dSpriteAnimationClip>();
	public bool playAutomatically;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted { get; set; }
	tk2dSpriteAnimationClip clip;
	int frame;
	float time;
	bool playing, paused;

	public tk2dSpriteAnimationClip CurrentClip { get { return clip ?? (clip = Library.Count > 0 ? Library[0] : Clip("")); } }
	public int CurrentFrame { get { return frame; } }
	public tk2dBaseSprite Sprite { get { tk2dBaseSprite s = GetComponent<tk2dBaseSprite>(); return s ? s : gameObject.AddComponent<tk2dBaseSprite>(); } }

	tk2dSpriteAnimationClip Clip(string name)
	{
		tk2dSpriteAnimationClip c = Library.Find(x => x.name == name);
		if (c == null) Library.Add(c = new tk2dSpriteAnimationClip { name = name });
		return c;
	}

	public void Play(string name) { Play(Clip(name)); }
	public void Play() { Play(CurrentClip); }
	void Play(tk2dSpriteAnimationClip c)
	{
		paused = false;
		if (c == clip && playing) return;
		clip = c; frame = 0; time = 0; playing = true;
	}
	public void Pause() { paused = true; }
	public void Stop() { playing = false; }
	public void StopAndResetFrame() { Stop(); frame = 0; }
	public void SetFrame(int i)
	{
		frame = Math.Max(0, Math.Min(i, CurrentClip.frames.Length - 1));
		time = frame / clip.fps;
	}

	void Start() { if (playAutomatically) Play(); }

	/// <summary>
	/// Only the frame index moves here; the real tk2d animator also switches its sprite to the clip
	/// frame's sprite id, which this stub never does.
	/// </summary>
	void Update()
	{
		if (!playing || paused) return;
		time += Time.deltaTime;
		int f = (int)(time * clip.fps), n = clip.frames.Length;
		if (clip.loop) frame = f % n;
		else if (f < n) frame = f;
		else
		{
			frame = n - 1; playing = false;
			if (AnimationCompleted != null) AnimationCompleted(this, clip);
		}
	}
}
