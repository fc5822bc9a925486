/*
 * Checks ViewModelBase's SetProperty and OnPropertyChanged through a small Person subclass while
 * recording every PropertyChanged name raised. Person uses several setter forms: a property
 * expression, a coercing modifier with a name string, and a modifier with an expression. It also
 * has helpers that pass a non-member expression or a raw name. ThrowOnInvalidPropertyName is on,
 * so an unknown name is expected to throw.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Agilent.Ccl.Application.Gui.Tests
{
    public class ViewModelBaseTests
    {
        private class Person : ViewModelBase
        {
            private string _name;
            private int _age;

            public string Name
            {
                get { return _name; }
                set { SetProperty(ref _name, value, () => Name); }
            }

            public int Age
            {
                get { return _age; }
                // Coerces negatives to zero; the tests expect the coerced value to be the one
                // compared with the stored value.
                set { SetProperty(ref _age, value, age => Math.Max(0, age), "Age"); }
            }

            public void SetAgeThroughModifierExpression(int age)
            {
                SetProperty(ref _age, age, value => value, () => Age);
            }

            public void SetThroughNonMemberExpression(int age)
            {
                // The lambda body is an addition, not a member access, so these helpers must be
                // refused before the field is written.
                SetProperty(ref _age, age, () => _age + 1);
            }

            public void SetThroughNonMemberModifierExpression(int age)
            {
                SetProperty(ref _age, age, value => value, () => _age + 1);
            }

            public void RaiseThroughNonMemberExpression()
            {
                OnPropertyChanged(() => _age + 1);
            }

            public void Raise(string propertyName)
            {
                OnPropertyChanged(propertyName);
            }

            protected override bool ThrowOnInvalidPropertyName
            {
                get { return true; }
            }
        }

        /// <summary>
        /// Subscribes before any change so the list holds every raised name, in order.
        /// </summary>
        private static List<string> Record(ViewModelBase viewModel)
        {
            var raised = new List<string>();
            viewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            return raised;
        }

        [Fact]
        public void SettingAPropertyRaisesItsNameOnlyOnARealChange()
        {
            var person = new Person();
            List<string> raised = Record(person);

            person.Name = "Ada";
            person.Name = "Ada";

            Assert.Equal("Ada", person.Name);
            Assert.Equal(new[] { "Name" }, raised);
        }

        [Fact]
        public void CoercingFormComparesAndStoresTheCoercedValue()
        {
            var person = new Person();
            List<string> raised = Record(person);

            // -5 coerces to 0, which equals the field's default, so nothing is raised.
            person.Age = -5;
            Assert.Empty(raised);

            person.Age = 7;
            // 7 and then 9 are both real changes, so Age is raised twice, once by each setter
            // form.
            person.SetAgeThroughModifierExpression(9);

            Assert.Equal(9, person.Age);
            Assert.Equal(new[] { "Age", "Age" }, raised);
        }

        [Fact]
        public void ExpressionFormsRefuseABodyThatIsNotAMemberAccess()
        {
            var person = new Person();
            Record(person);

            Assert.Throws<ArgumentException>(() => person.SetThroughNonMemberExpression(1));
            Assert.Throws<ArgumentException>(() => person.SetThroughNonMemberModifierExpression(1));
            Assert.Throws<ArgumentException>(() => person.RaiseThroughNonMemberExpression());
            // Age still 0 proves the refused calls left the field untouched.
            Assert.Equal(0, person.Age);
        }

        [Fact]
        public void UnknownPropertyNameThrowsWhenAskedTo()
        {
            var person = new Person();

            // "Nobody" is not a property of Person, so with the check turned on, raising it
            // throws.
            Assert.Throws<ArgumentException>(() => person.Raise("Nobody"));
        }
    }
}
