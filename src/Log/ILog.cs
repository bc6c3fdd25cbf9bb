/*
 * Logging contract with one overload group per level letter: D, I, N, W, E and F. Each method
 * takes a message and may take a keyword; the W, E and F groups also accept an Exception.
 */
using System;

namespace SwissArmyKnife.Log
{
    public interface ILog
    {
        void D(string message);

        /// <summary>
        /// Wherever a method takes two strings, the keyword comes before the message.
        /// </summary>
        void D(string keyword, string message);

        void I(string message);

        void I(string keyword, string message);

        void N(string message);

        void N(string keyword, string message);

        void W(string message);

        void W(string keyword, string message);

        void W(string message, Exception exception);

        void W(string keyword, string message, Exception exception);

        void E(string message);

        void E(string keyword, string message);

        void E(string message, Exception exception);

        void E(string keyword, string message, Exception exception);

        void F(string message);

        void F(string keyword, string message);

        void F(string message, Exception exception);

        void F(string keyword, string message, Exception exception);
    }
}
