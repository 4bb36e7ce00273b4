public partial class LineViewModel
{
    public unsafe LineViewModel(CDocOb* u) : base(u)
    {
    }

    // The line is drawn by its container's view.
    public override unsafe void createLineObjectWpf(ITopView* topView)
    {
        // parent_ is set by the container only after construction; calling this earlier throws
        // NullReferenceException.
        parent_.CompleteLine(this);
    }
}
