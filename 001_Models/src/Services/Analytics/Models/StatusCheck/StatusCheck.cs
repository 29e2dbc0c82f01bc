/*
 * Collects error messages, creating the list only on the first real error, so a check without
 * errors may hold null. State reports success when the list is null or empty, and AddChecks
 * appends another check's errors.
 */
using System.Collections.Generic;

namespace Models.Checks
{
    public sealed class StatusCheck
    {
        public const string NoError = "no errors";

        public List<string> Errors { get; set; }

        public void AddError(string error)
        {
            if (!string.IsNullOrEmpty(error))
            {
                InitializeErrors();
                Errors.Add(error);
            }
        }

        private void InitializeErrors()
        {
            if (Errors == null)
            {
                Errors = new List<string>();
            }
        }

        public bool State()
        {
            if (Errors == null)
            {
                return true;
            }
            else
            {
                if (Errors.Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public void AddChecks(StatusCheck checks)
        {
            if (checks.Errors != null && checks.Errors.Count > 0)
            {
                InitializeErrors();
                Errors.AddRange(checks.Errors);
            }
        }

        public override string ToString()
        {
            string result = NoError;
            if (Errors != null && Errors.Count > 0)
            {
                result = string.Join(", ", Errors);
            }
            return result;
        }

        /// <summary>
        /// Returns the Errors list itself when it has entries, so changing the result changes this
        /// check; otherwise it returns a new list holding only NoError.
        /// </summary>
        public List<string> ToStringArray()
        {
            List<string> result = new List<string> { NoError };
            if (Errors != null && Errors.Count > 0)
            {
                result = Errors;
            }
            return result;
        }
    }
}
