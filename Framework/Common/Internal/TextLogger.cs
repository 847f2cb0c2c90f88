using System;

namespace Common.Internal
{
    /// <summary>
    /// The service's logger: Info goes to standard output, Error to standard error, each line
    /// stamped with the time.
    /// </summary>
    public class TextLogger : ITextLogger
    {
        public void Info(string message)
        {
            Console.Out.WriteLine("{0:O} INFO {1}", DateTime.Now, message);
        }

        public void Error(string message)
        {
            Console.Error.WriteLine("{0:O} ERROR {1}", DateTime.Now, message);
        }
    }
}
