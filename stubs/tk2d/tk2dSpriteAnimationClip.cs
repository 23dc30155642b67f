// Stand-in for 2D Toolkit's tk2dSpriteAnimationClip: a named run of sprite frames (sprite ids) shown at fps, looping or played once.
public class tk2dSpriteAnimationClip
{
	public string name;
	public int[] frames = new int[4];
	public float fps = 12;
	public bool loop;
}
