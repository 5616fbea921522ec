/*
 * Raises PropertyChanged for this instance with the given property name; every property setter in
 * the class routes its notification through here.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    public partial class JW_SeniorNavigationSupremacy : INotifyPropertyChanged
    {
        // 属性变化通知事件
        public event PropertyChangedEventHandler PropertyChanged;

        // 属性变化事件处理器
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
