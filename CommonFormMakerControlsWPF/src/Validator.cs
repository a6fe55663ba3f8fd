/*
 * Checks a WPF element and everything below it in the visual tree by rerunning the validation
 * rules of each Binding set locally on them. A failing rule marks that binding invalid with
 * Validation.MarkInvalid, so the error template shows even on fields the user never edited. The
 * walk does not stop at the first failure, so one call marks every failing field, and the result
 * is true only if no rule failed anywhere.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace CommonFormMakerControlsWPF
{
    public static class Validator
    {

        public static bool IsValid(DependencyObject parent)
        {
            var isValid = true;
            // A null element counts as invalid.
            if (parent == null)
            {
                return false;
            }
            var enumerator = parent.GetLocalValueEnumerator();
            while (enumerator.MoveNext())
            {
                var property = enumerator.Current.Property;
                if (BindingOperations.IsDataBound(parent, property))
                {
                    // GetBinding yields null for a MultiBinding or PriorityBinding, so those
                    // properties are skipped.
                    Binding binding = BindingOperations.GetBinding(parent, property);
                    if (binding == null)
                    {
                        continue;
                    }
                    foreach (var rule in binding.ValidationRules)
                    {
                        // The rule gets the target property's current value, not the source value,
                        // and a null culture.
                        ValidationResult result = rule.Validate(parent.GetValue(property), null);

                        if (!result.IsValid)
                        {
                            var bindingExpression = BindingOperations.GetBindingExpression(parent, property);
                            Validation.MarkInvalid(bindingExpression ?? throw new InvalidOperationException(), new ValidationError(rule, bindingExpression, result.ErrorContent, null));
                            isValid = false;
                        }

                    }
                }
            }
            for (var i = 0; i != VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                // Validate all the bindings on the child
                var child = VisualTreeHelper.GetChild(parent, i);
                if (!IsValid(child))
                {
                    isValid = false;
                }
            }
            return isValid;
        }

    }

}
