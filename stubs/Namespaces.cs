// Stand-ins for the DOTween and AdMob assets: the scripts import these namespaces and use nothing in them.
namespace DG.Tweening { }

namespace AdmobService { }
