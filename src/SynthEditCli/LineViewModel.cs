/*
 * Holds a connection line's data type and node points; it builds no display element of its own, so
 * createDisplayObjectWpf returns null.
 */
using System.Windows;

public partial class LineViewModel : DocObViewModel
{
    int datatype;
    System.Windows.Media.PointCollection nodes;

    public override unsafe System.Windows.FrameworkElement createDisplayObjectWpf(ITopView* topView, std.ap* new_objects)
    {
        return null;
    }

    public int Datatype
    {
        get { return datatype; }
        set { datatype = value; }
    }

    public System.Windows.Media.PointCollection Nodes
    {
        get { return nodes; }
        set { nodes = value; }
    }
};
