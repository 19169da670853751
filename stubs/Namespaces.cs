// Stand-in markers for TMPro (TextMesh Pro), PendingList and PlayMaker: the scripts import these
// namespaces but use none of their types, and a namespace exists only where it holds a type.
namespace TMPro
{
    public class TMP_Marker { }
}

namespace PendingList
{
    public class PendingMarker { }
}

namespace PlayMaker
{
    public class PlayMakerMarker { }
}
