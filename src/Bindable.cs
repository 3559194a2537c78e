/*
 * Wraps one value so that writes through Value raise PropertyChanged, while ValueNoUpdate stores a
 * value without notifying; onValueUpdate hooks a parameterless callback onto that event.
 */
using System.Runtime.CompilerServices;
using System;
using System.ComponentModel;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Bindable<T> : INotifyPropertyChanged
{
    private T _value;
    public T Value
    {
        get { return _value; }
        // The equality check is off here, so assigning an equal value still raises the event, and
        // CallerMemberName passes "Value" as the property name.
        set { this.SetProperty(ref this._value, value); }
    }


    public T ValueNoUpdate { 
        set{
            _value = value;
        }
    }


    public Bindable(T initValue)
    {
        _value = initValue;
    }

    public Bindable()
    {
    }

    public void onValueUpdate(Action onUpdate)
    {
        // Each call adds one more handler, and none are removed; the callback ignores the sender
        // and arguments.
        this.PropertyChanged += (sender, args) =>
        {
            onUpdate?.Invoke();
        };
    }
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void onPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null, bool useEqualityComparer = false)
    {
        if (useEqualityComparer && EqualityComparer<T>.Default.Equals(storage, value))
            return false;

        storage = value;
        this.onPropertyChanged(propertyName);
        return true;
    }
}
