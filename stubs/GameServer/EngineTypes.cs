// Stands in for the one engine type that the shared message model names (a delegate's Texture2D parameter);
// the server never uses it.
namespace UnityEngine
{
    public class Texture2D { }
}
namespace UnityEngine.UI { }
