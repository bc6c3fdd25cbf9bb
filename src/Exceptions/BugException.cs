/*
 * Exception type with no state of its own; each constructor passes its arguments straight to
 * Exception, and the protected one rebuilds an instance from serialized data for the Serializable
 * attribute.
 */
using System;
using System.Runtime.Serialization;
namespace SwissArmyKnife.Exceptions
{
    [Serializable]
    public class BugException : Exception
    {
        #region Constructors

        public BugException()
        {
        }


        public BugException(string message)
            : base(message)
        {
        }


        public BugException(string message, Exception inner)
            : base(message, inner)
        {
        }


        protected BugException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
