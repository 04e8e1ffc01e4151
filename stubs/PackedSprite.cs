// Stand-in for the sprite-sheet animation component: PlayAnim writes the animation it plays.
public class PackedSprite : UnityEngine.MonoBehaviour
{
	public void PlayAnim (string anim) { UnityEngine.Host.Write(name + " anim " + anim); }
}
