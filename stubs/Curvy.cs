// Stand-in for the Curvy spline package, outside code that can't be had here: the controller that
// drives an object along its spline, which the scripts only switch on and off. It moves nothing.
namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : UnityEngine.MonoBehaviour { }
}
