/*
 * Holds one row of editable values for a batch edit check, and tells listeners such as data-bound
 * views whenever a value is replaced. Each property wraps one private field. Its setter writes
 * that field and then calls NotifyPropertyChanged with the property's own name, which raises
 * PropertyChanged. Besides a row number and several text columns, the row carries three repeated
 * sub-path groups, each made of a heading, a price and a URL. No value is checked or converted on
 * the way in.
 */
using System.ComponentModel;

namespace Editor.Domain.Common.Batch;

public class BatchEditCheckView_SeniorBooking : INotifyPropertyChanged
{
    /// <summary>
    /// Line starts at 0 and every string field starts as an empty string, so a new instance returns
    /// no null until a caller assigns one.
    /// </summary>
    private long _line = 0L;
    private string _planName = "";
    private string _groupName = "";
    private string _title = "";
    private string _desc = "";
    private string _visitUrl = "";
    private string _showUrl = "";

    /// <summary>
    /// The nine numbered fields back three groups of three properties in order: _subpath1 to
    /// _subpath3 hold SubpathH11, SubpathPrice1 and SubpathUrl1, _subpath4 to _subpath6 hold the
    /// second group, and _subpath7 to _subpath9 the third. Adding a group means adding fields and
    /// properties, since nothing is indexed.
    /// </summary>
    private string _subpath1 = "";
    private string _subpath2 = "";
    private string _subpath3 = "";
    private string _subpath4 = "";
    private string _subpath5 = "";
    private string _subpath6 = "";
    private string _subpath7 = "";
    private string _subpath8 = "";
    private string _subpath9 = "";
    
    private string _pause = "";

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// The null-conditional call makes this do nothing when no handler is subscribed. It is public,
    /// so outside code can raise a notice for any name, even one that matches no property.
    /// </summary>
    public void NotifyPropertyChanged(string info)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
    }

    public long Line
    {
        get => _line;
        // The field is written before the notice is raised, so handlers read the new value; the
        // notice is raised even when the value is unchanged.
        set
        {
            _line = value;
            // The name is a literal string, so renaming the property without changing this string
            // leaves listeners watching the old name.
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

    /// <summary>
    /// Backed by _subpath2, the middle field of the first group.
    /// </summary>
    public string SubpathPrice1
    {
        get => _subpath2;
        set
        {
            _subpath2 = value;
            NotifyPropertyChanged("SubpathPrice1");
        }
    }    
    
    public string SubpathUrl1
    {
        get => _subpath3;
        set
        {
            _subpath3 = value;
            NotifyPropertyChanged("SubpathUrl1");
        }
    }    
    
    public string SubpathH12
    {
        get => _subpath4;
        set
        {
            _subpath4 = value;
            NotifyPropertyChanged("SubpathH12");
        }
    }    
    
    public string SubpathPrice2
    {
        get => _subpath5;
        set
        {
            _subpath5 = value;
            NotifyPropertyChanged("SubpathPrice2");
        }
    }    
    
    public string SubpathUrl2
    {
        get => _subpath6;
        set
        {
            _subpath6 = value;
            NotifyPropertyChanged("SubpathUrl2");
        }
    }    
    
    public string SubpathH13
    {
        get => _subpath7;
        set
        {
            _subpath7 = value;
            NotifyPropertyChanged("SubpathH13");
        }
    }    
    
    public string SubpathPrice3
    {
        get => _subpath8;
        set
        {
            _subpath8 = value;
            NotifyPropertyChanged("SubpathPrice3");
        }
    }    
    
    public string SubpathUrl3
    {
        get => _subpath9;
        set
        {
            _subpath9 = value;
            NotifyPropertyChanged("SubpathUrl3");
        }
    }    
    
    /// <summary>
    /// Pause is kept as a string like the other columns, not as a flag.
    /// </summary>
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
