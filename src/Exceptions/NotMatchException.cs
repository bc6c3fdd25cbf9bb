/*
 * Plain exception type that adds no members; its four constructors forward to Exception, including
 * the protected one that deserialization requires.
 */
using System;
using System.Runtime.Serialization;
namespace SwissArmyKnife.Exceptions
{
    [Serializable]
    public class NotMatchException : Exception
    {
        public NotMatchException()
        {
            
        }


        public NotMatchException(string message)
            : base(message)
        {
        }


        public NotMatchException(string message, Exception inner)
            : base(message, inner)
        {
        }


        protected NotMatchException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
