using System;

namespace ZentaFen
{
    /// <summary>
    /// Thrown by ProjectStatusManager.validateTransition for a project status change that is
    /// forbidden.
    /// </summary>
    public class InvalidStatusTransitionException : Exception
    {
        public InvalidStatusTransitionException(string message) : base(message)
        {
        }
    }
}
