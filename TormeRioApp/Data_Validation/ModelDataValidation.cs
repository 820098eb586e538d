using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace TormeRio.App.Data_Validation
{
    /// <summary>
    /// Base class for models checked by their DataAnnotations attributes. Setters validate their
    /// property through ValidateProperty and the errors are kept for the view (INotifyDataErrorInfo);
    /// TryValidateObject checks every property at once.
    /// </summary>
    public abstract class ModelDataValidation : INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

        /// <summary>
        /// Raised when the errors of a property change.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// True while any property holds an error.
        /// </summary>
        [JsonIgnore]
        public bool HasErrors
        {
            get { return errors.Count > 0; }
        }

        /// <summary>
        /// Gets the error messages of a property, or of the whole object for a null or empty name.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return errors.Values.SelectMany(e => e).ToList();
            }
            List<string> propertyErrors;
            return errors.TryGetValue(propertyName, out propertyErrors) ? propertyErrors : new List<string>();
        }

        /// <summary>
        /// Validates the new value of a property against its attributes and keeps the errors.
        /// An unchanged value is not validated again.
        /// </summary>
        /// <param name="oldValue">The value the property holds.</param>
        /// <param name="newValue">The value being assigned.</param>
        /// <param name="propertyName">The name of the property.</param>
        public void ValidateProperty(object oldValue, object newValue, string propertyName)
        {
            if (Equals(oldValue, newValue))
            {
                return;
            }
            List<ValidationResult> results = new List<ValidationResult>();
            ValidationContext context = new ValidationContext(this) { MemberName = propertyName };
            bool hadErrors = errors.Remove(propertyName);
            if (!Validator.TryValidateProperty(newValue, context, results))
            {
                errors[propertyName] = results.Select(r => r.ErrorMessage).ToList();
            }
            if (hadErrors || results.Count > 0)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Validates all properties of the object.
        /// </summary>
        /// <returns>The failed validations; empty when the object is valid.</returns>
        public List<ValidationResult> TryValidateObject()
        {
            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateObject(this, new ValidationContext(this), results, true);
            return results;
        }
    }
}
