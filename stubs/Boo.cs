// Stand-in for Unity's Boo runtime: CameraControler names the namespace and uses nothing in it.
namespace Boo.Lang.Runtime { }
