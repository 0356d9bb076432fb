using System;
using Garrirel.Tustena.Core;

namespace Garrirel.Tustena.Core.Example
{
    /// <summary>
    /// Prints NormalizeLatin of the command-line arguments, joined by spaces.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine(Normalize.NormalizeLatin(string.Join(" ", args)));
        }
    }
}
