/*
 * Exception whose text is kept only in the public errorMessage field; the base Exception message
 * is never set.
 */
using System;

namespace WAVESCommonLib.src.common.exception
{
    internal class WavesSystemException : Exception
    {
        public string errorMessage = "";

        public WavesSystemException(string message)
        {
            errorMessage = message;
        }
    }
}
