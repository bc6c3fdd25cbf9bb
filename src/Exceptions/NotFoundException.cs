/*
 * Plain exception type that adds no members; its four constructors forward to Exception, including
 * the protected one that deserialization requires.
 */
using System;
using System.Runtime.Serialization;
namespace SwissArmyKnife.Exceptions
{
    [Serializable]
    public class NotFoundException : Exception
    {
        public NotFoundException()
        {
            
        }

        public NotFoundException(string message)
            : base(message)
        {
        }


        public NotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }


        protected NotFoundException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
