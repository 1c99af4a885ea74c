// Stand-ins for Unity UI (UnityEngine.UI), TextMesh Pro (TMPro) and a namespace src/ names: only the members
// src/ calls. Nothing is drawn.
using UnityEngine;

namespace UnityEngine.SocialPlatforms.Impl { }

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }

    public class TextMeshPro : Component
    {
        public Renderer renderer = new Renderer();
    }
}
