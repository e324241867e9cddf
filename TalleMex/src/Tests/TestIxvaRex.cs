/*
 * Defines a test class whose Run entry point and private methods all have empty bodies, so calling
 * Run does nothing, and whose private constructor blocks creating instances from outside.
 */
using System.Collections;

using TalleMex.Engine;
using TalleMex.Media;
using TalleMex.Util;

namespace TalleMex.Tests
{
    /// <summary>
    /// Session condition tests class
    /// </summary>
    public class TestIxvaRex
    {
        ArrayList threads = new ArrayList();

        /// <summary>
        /// Runs the tests
        /// </summary>
        public static void Run()
        {
        }

        private TestIxvaRex ()
        {
        }

        private void Wait ()
        {
        }

        private void Main ()
        {
        }

        private void StopThreads ()
        {
        }

        /// <summary>
        /// Two pairs of paths, each a .txt name with its matching .bak name.
        /// </summary>
        const string FILE1 = @"My documents\òåñò.txt";
        const string FILE2 = @"My documents\òåñò.bak";
        const string FILE11 = @"My documents\òåñò2.txt";
        const string FILE12 = @"My documents\òåñò2.bak";

        private void MoveFiles ()
        {
        }

        private void MoveFiles2 ()
        {
        }
    }
}
