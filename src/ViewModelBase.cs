/*
 * Provides change notification for view models. Every SetProperty overload ends in the
 * string-named one, which assigns the field and raises PropertyChanged only when the value has
 * really changed. The expression overloads take the property name from a lambda such as () =>
 * Name, and the modifier overloads transform the value first, so a coerced value equal to the
 * current one raises nothing. OnPropertyChanged checks the name against the object's properties in
 * DEBUG builds before raising the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace Agilent.Ccl.Application.Gui
{
    /// <summary>
    /// Base class for view models that raise property change notifications.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        // No need for SuppressMessage attribute here. https://msdn.microsoft.com/en-us/library/ms182367.aspx
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A null name is rejected up front, while a null value is allowed and compared like any
        /// other.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        protected virtual void SetProperty<T>(ref T field, T value, string propertyName)
        {
            if (propertyName == null) throw new ArgumentNullException("propertyName");

            // Uses the default equality comparer of T, so setting 5 over a stored 5 neither
            // assigns nor raises, and reference types are compared through Equals.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                OnPropertyChanged(propertyName);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        protected virtual void SetProperty<T>(ref T field, T value, Func<T, T> valueModifier, string propertyName)
        {
            if (valueModifier == null) throw new ArgumentNullException("valueModifier");
            if (propertyName == null) throw new ArgumentNullException("propertyName");

            // The modifier runs before the comparison; with v => Math.Max(0, v), setting -3 over a
            // stored 0 yields 0 and raises no event.
            T coercedValue = valueModifier(value);
            SetProperty(ref field, coercedValue, propertyName);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        protected virtual void SetProperty<T>(ref T field, T value, Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");

            // Only a member-access body is accepted, so () => Title yields the name Title, and a
            // body of any other shape throws ArgumentException.
            MemberExpression body = propertyExpression.Body as MemberExpression;
            if (body == null) throw new ArgumentException("Parameter should be a member expression.", "propertyExpression");

            SetProperty(ref field, value, body.Member.Name);
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "3")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        protected virtual void SetProperty<T>(ref T field, T value, Func<T, T> valueModifier,
            Expression<Func<T>> propertyExpression)
        {
            if (valueModifier == null) throw new ArgumentNullException("valueModifier");
            if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");

            MemberExpression body = propertyExpression.Body as MemberExpression;
            if (body == null) throw new ArgumentException("Parameter should be a member expression.", "propertyExpression");

            T coercedValue = valueModifier(value);
            SetProperty(ref field, coercedValue, body.Member.Name);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (propertyName == null) throw new ArgumentNullException("propertyName");

            // This call is removed from builds without DEBUG because VerifyPropertyName is
            // Conditional; in DEBUG builds an unknown name fails there before the event is raised.
            VerifyPropertyName(propertyName);

            // Copying the delegate to a local keeps the null check and the call on the same
            // instance, even if a handler is removed in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression == null) throw new ArgumentNullException("propertyExpression");

            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // The expression is examined only when someone is listening; with no handler the
                // method returns without checking its shape.
                MemberExpression body = propertyExpression.Body as MemberExpression;
                if (body == null) throw new ArgumentException("Parameter should be a member expression.", "propertyExpression");

                OnPropertyChanged(body.Member.Name);
            }
        }

        #region Debugging Aides

        /// <summary>
        /// Set by derived classes through the protected setter, for example from a constructor
        /// argument, and null unless a subclass assigns it.
        /// </summary>
        public virtual string DisplayName { get; protected set; }

        ///<summary>
        /// Warns the developer if this object does not have
        /// a public property with the specified name. Calls to this 
        /// method are omitted in a Release build.
        ///</summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
            if (propertyName == null) throw new ArgumentNullException("propertyName");

            // Verify that the property name matches a real,  
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;

                // Nothing in this class sets the value, so it is false unless a subclass overrides
                // the getter, and Debug.Fail is used instead of throwing.
                if (this.ThrowOnInvalidPropertyName)
                    throw new ArgumentException(msg);
                else
                    Debug.Fail(msg);
            }
        }

        /// <summary>
        /// Returns whether an exception is thrown, or if a Debug.Fail() is used
        /// when an invalid property name is passed to the VerifyPropertyName method.
        /// The default value is false, but subclasses used by unit tests might 
        /// override this property's getter to return true.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "The upstream callers are meant to be provided later.")]
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion // Debugging Aides
        #endregion
    }
}
