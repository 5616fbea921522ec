/*
 * Holds one row of values for a batch edit check in the same shape as the booking row, except that
 * its sub-path columns are three heading and description pairs followed by one shared URL. Each
 * property setter writes its private field and then raises PropertyChanged through
 * NotifyPropertyChanged with the property's name, so bound views pick up the change. Values are
 * stored exactly as given, with no checks.
 */
using System.ComponentModel;

namespace Editor.Domain.Common.Batch;

public class BatchEditCheckView_SeniorDetail : INotifyPropertyChanged
{
    /// <summary>
    /// Line starts at 0 and each string at empty, so nothing reads as null on a fresh row.
    /// </summary>
    private long _line = 0L;
    private string _planName = "";
    private string _groupName = "";
    private string _title = "";
    private string _desc = "";
    private string _visitUrl = "";
    private string _showUrl = "";
   
    /// <summary>
    /// Seven fields back the sub-path properties: _subpath1, _subpath3 and _subpath5 hold
    /// SubpathH11, SubpathH12 and SubpathH13, _subpath2, _subpath4 and _subpath6 hold SubpathH1Des1
    /// to SubpathH1Des3, and _subpath7 holds SubpathUrl.
    /// </summary>
    private string _subpath1 = "";
    private string _subpath2 = "";
    private string _subpath3 = "";
    private string _subpath4 = "";
    private string _subpath5 = "";
    private string _subpath6 = "";
    private string _subpath7 = "";

    private string _pause = "";

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with the given name, and does nothing when no handler is subscribed.
    /// </summary>
    public void NotifyPropertyChanged(string info)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
    }

    public long Line
    {
        get => _line;
        set
        {
            // The field is written before notifying, so handlers see the new value; a notice fires
            // even when the value is unchanged.
            _line = value;
            NotifyPropertyChanged("Line");
        }
    }

    public string PlanName
    {
        get => _planName;
        set
        {
            _planName = value;
            NotifyPropertyChanged("PlanName");
        }
    }    

    public string GroupName
    {
        get => _groupName;
        set
        {
            _groupName = value;
            NotifyPropertyChanged("GroupName");
        }
    }    
    
    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            NotifyPropertyChanged("Title");
        }
    }    
    
    public string Desc
    {
        get => _desc;
        set
        {
            _desc = value;
            NotifyPropertyChanged("Desc");
        }
    }    
    
    public string VisitUrl
    {
        get => _visitUrl;
        set
        {
            _visitUrl = value;
            NotifyPropertyChanged("VisitUrl");
        }
    }    
    
    public string ShowUrl
    {
        get => _showUrl;
        set
        {
            _showUrl = value;
            NotifyPropertyChanged("ShowUrl");
        }
    }    

    public string SubpathH11
    {
        get => _subpath1;
        set
        {
            _subpath1 = value;
            NotifyPropertyChanged("SubpathH11");
        }
    }    
    
    public string SubpathH1Des1
    {
        get => _subpath2;
        set
        {
            _subpath2 = value;
            NotifyPropertyChanged("SubpathH1Des1");
        }
    }    
    /// <summary>
    /// Headings and descriptions interleave, so SubpathH12 uses _subpath3, not _subpath2.
    /// </summary>
    public string SubpathH12
    {
        get => _subpath3;
        set
        {
            _subpath3 = value;
            NotifyPropertyChanged("SubpathH12");
        }
    }    

    public string SubpathH1Des2
    {
        get => _subpath4;
        set
        {
            _subpath4 = value;
            NotifyPropertyChanged("SubpathH1Des2");
        }
    }    

    public string SubpathH13
    {
        get => _subpath5;
        set
        {
            _subpath5 = value;
            NotifyPropertyChanged("SubpathH13");
        }
    }    
    
    public string SubpathH1Des3
    {
        get => _subpath6;
        set
        {
            _subpath6 = value;
            NotifyPropertyChanged("SubpathH1Des3");
        }
    }    
    
    /// <summary>
    /// One URL serves all three pairs, unlike the booking row, which has one URL per group.
    /// </summary>
    public string SubpathUrl
    {
        get => _subpath7;
        set
        {
            _subpath7 = value;
            NotifyPropertyChanged("SubpathUrl");
        }
    }    
    
    public string Pause
    {
        get => _pause;
        set
        {
            _pause = value;
            NotifyPropertyChanged("Pause");
        }
    }    
}
