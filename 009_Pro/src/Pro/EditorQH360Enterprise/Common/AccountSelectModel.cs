/*
 * Models one entry in an account dropdown for data binding. Name, SelectStatus and ProSelected
 * raise PropertyChanged on every set, even when the value is unchanged, so bound views refresh;
 * setting ID raises nothing. Copy takes values from another instance through those same setters.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Pro.EditorQH360Enterprise.Common
{
    /// <summary>
    /// 帐户选择下拉列表模型
    /// </summary>
    public class AccountSelectModel : INotifyPropertyChanged
    {
        private string name;
        private string selectStatus;
        private bool proSelected;

        /// <summary>
        /// 帐户ID
        /// </summary>
        public virtual long ID { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Name
        {
            get { return name; }
            set
            {
                name = value;
                NotifyPropertyChanged(Resources2.StringTable.UEYV8xkk1s(7560));
            }
        }
        /// <summary>
        /// 帐户的状态
        /// </summary>
        public virtual string SelectStatus
        {
            get { return selectStatus; }
            set
            {
                selectStatus = value;
                NotifyPropertyChanged(Resources2.StringTable.UEYV8xkk1s(34874));
            }
        }

        public bool ProSelected
        {
            get { return proSelected; }
            set
            {
                proSelected = value;
                NotifyPropertyChanged(Resources2.StringTable.UEYV8xkk1s(34160));
            }
        }
        /// <summary>
        /// Raises PropertyChanged with info as the changed property's name, and does nothing when
        /// no handler is attached.
        /// </summary>
        public void NotifyPropertyChanged(string info) 
        { 
			if (PropertyChanged != null) 
			{ 
				PropertyChanged(this, new PropertyChangedEventArgs(info)); 
			} 
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="aSource"></param>
        public void Copy(AccountSelectModel aSource)
        {
            // A null source is ignored; otherwise Name, ID and SelectStatus are copied, and
            // ProSelected keeps its current value.
            if (aSource != null)
            {
                this.Name = aSource.Name;
                this.ID = aSource.ID;
                this.SelectStatus = aSource.SelectStatus;
            }
        }
    }
}
