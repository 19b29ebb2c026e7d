// Stand-in for DOTween (DG.Tweening), which no registry here serves: the scripts only name it in
// `using`, so the namespace is empty.
namespace DG.Tweening { }
