// Stand-in for the DOTween animation library (DG.Tweening): the ease kinds and the tween handle
// that nodes store. Nothing animates here.
namespace DG.Tweening
{
    public enum Ease { Linear }

    public class Tween { }
}
