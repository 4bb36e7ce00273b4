/*
 * Gives a module on the document its plug and parameter view models and keeps the parameters' VST
 * index numbering up to date. Plugs are built once in the constructor. Parameters are a lazy
 * cache: RefreshParameters disposes and drops it, and the Parameters property rebuilds it on the
 * next read. Dispose releases both lists before the base class stops listening to the document
 * object.
 */
using System;
using System.Windows;

public partial class CugViewModel : DocObViewModel
{
    public unsafe CugViewModel(CDocOb* u) : base(u)
		{
            bool f = false;
            try
            {
                Plugs_ = new System.Collections.Generic.List<SynthEditCli.PlugViewModel>();

                RefreshPlugs();
                RefreshParameters();
                f = true;
            }
            finally
            { 
                // base.Dispose is called non-virtually, so on failure only the base cleanup runs,
                // removing the notifier registration and releasing the notify helper.
                if (!f)
                    base.Dispose(true);
            }
		}

    void afterDispose()
    {
        // The parameter cache may be null because it is built only on first read.
        if (Parameters_ != null)
        {
            System.Collections.Generic.List<SynthEditCli.ParameterViewModel> lst = Parameters_ as System.Collections.Generic.List<SynthEditCli.ParameterViewModel>;
            
            foreach (System.IDisposable p in lst)
            {
                if (p != null)
                    p.Dispose();
            }

            this.Parameters_.Clear();
        }

        // Plugs_ is created in the constructor and is expected to be non-null here.
        foreach (System.IDisposable p in Plugs_) 
        {
            if (p != null) p.Dispose();
        }

        Plugs_.Clear();
    }

    /// <summary>
    /// Child view models are disposed first; the finally block makes sure the base cleanup still
    /// runs if one of them throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                afterDispose();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

	public void DoDelete(Object sender, System.Windows.RoutedEventArgs e) {
        DoDelete();
        e.Handled = true;
	}

    public System.Collections.Generic.List<SynthEditCli.ParameterViewModel> Parameters
    {
        get
        {
            // Rebuilds the cache lazily after a RefreshParameters call or on first access.
            if (Parameters_ == null)
                RebuildParameterCache();
            return Parameters_;
        } 
    }

    public System.Collections.Generic.List<SynthEditCli.PlugViewModel> Plugs
    {
        get
        {
            return Plugs_;
        }
    }

   
    public override unsafe void createLineObjectWpf(ITopView* topView)
    {
    }

    /// <summary>
    /// Disposing and nulling the cache forces the next Parameters read to rebuild it from the
    /// document.
    /// </summary>
    public void RefreshParameters()
    {
        if (Parameters_ != null)
        {
            foreach (System.IDisposable p in Parameters_)
            {
                if (p != null)
                    p.Dispose();
            }
            
            System.IDisposable d = (object)Parameters_ as System.IDisposable;
            if (d != null)
                d.Dispose();
            
            Parameters_ = null;
        }
    }

    /// <summary>
    /// Reads the Parameters_ field directly, so the cache must already be built. Example: with
    /// parameterIndex 3, indices 3, 4 and 5 become 2, 3 and 4 and index 2 stays 2, closing the gap
    /// left by a removed parameter.
    /// </summary>
    public void ShuffleParametersDown(int parameterIndex)
    {
        foreach (SynthEditCli.ParameterViewModel pvm in Parameters_)
        {
			if (pvm.VstParameterIndex >= parameterIndex)
				pvm.VstParameterIndex = pvm.VstParameterIndex - 1;
        }
    }

    /// <summary>
    /// Opens a gap at parameterIndex: with parameterIndex 3, indices 3 and 4 become 4 and 5 and
    /// index 2 is unchanged. Also needs the cache to be built.
    /// </summary>
    public void ShuffleParametersUp(int parameterIndex)
	{
        foreach(SynthEditCli.ParameterViewModel pvm in Parameters_)
		{
			if (pvm.VstParameterIndex >= parameterIndex)
				pvm.VstParameterIndex = pvm.VstParameterIndex + 1;
		}
	}

    /// <summary>
    /// Sorts by GroupOrder, then GroupId; List.Sort is not stable, so parameters with equal keys
    /// may change order.
    /// </summary>
    public void IndexParameters(int parameterIndex)
    {
        System.Comparison<SynthEditCli.ParameterViewModel> c = (a, b) => 
        {
            if (a.GroupOrder < b.GroupOrder)
                return -1;
            if (a.GroupOrder > b.GroupOrder)
                return 1;
            if (a.GroupId < b.GroupId)
                return -1;
            if (a.GroupId > b.GroupId)
                return 1;
            return 0;
        };
        Parameters_.Sort(c);

        foreach (SynthEditCli.ParameterViewModel pvm in Parameters_)
        {
            // Parameters at -1000 or below keep their index. Others are numbered in sorted order:
            // starting at 10, public, private, public become 10, -1, 11.
            if (pvm.VstParameterIndex > -1000)
            {
                if (!pvm.Private)
                {
                    pvm.VstParameterIndex = parameterIndex;
                    ++parameterIndex;
                }
                else
                    pvm.VstParameterIndex =  -1;
            }
        }
    }

    public System.Collections.Generic.List<SynthEditCli.ParameterViewModel> Parameters_;
    public System.Collections.Generic.List<SynthEditCli.PlugViewModel> Plugs_;
}
