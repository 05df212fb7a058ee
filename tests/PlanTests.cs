using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class PlanTests
    {
        /// <summary>
        /// Writes the .in files into a new folder and answers the program's prompt with its path.
        /// </summary>
        static string Run(Dictionary<string, string> inputs)
        {
            string dir = Path.Combine(Path.GetTempPath(), "plan" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var input in inputs)
                File.WriteAllText(Path.Combine(dir, input.Key), input.Value);
            Console.SetIn(new StringReader(dir + "\n"));
            Console.SetOut(new StringWriter());
            typeof(Plan.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
            return dir;
        }

        static void AssertPlan(string file, params string[] lines)
        {
            Assert.Equal(lines, File.ReadAllLines(file));
        }

        [Fact]
        public void PlansEachFileAndDropsTheFloorThatRunsOut()
        {
            string dir = Run(new Dictionary<string, string>
            {
                { "a.in", "4 2 P\nR 1x4 1\nG 1x3 1\nB 1x2 1\nY 1x1 2\n" },
                { "b.in", "2 1 PB\nA 1x2 1\n" },
            });
            AssertPlan(Path.Combine(dir, "a.04"), "4 2 P", "1 1 1 R 4X1", "1 1 2 G 3X1", "1 4 2 Y 1X1", "");
            AssertPlan(Path.Combine(dir, "b.04"), "2 1 PB", "1 1 1 A 2X1", "");
        }

        [Fact]
        public void TypeDWritesTheFloorsTopDown()
        {
            string dir = Run(new Dictionary<string, string> { { "d.in", "2 1 D\nR 1x2 2\n" } });
            AssertPlan(Path.Combine(dir, "d.04"), "2 1 D", "2 1 1 R 2X1", "", "1 1 1 R 2X1", "");
        }

        [Fact]
        public void UnknownColourWritesNoPlan()
        {
            string dir = Run(new Dictionary<string, string> { { "x.in", "2 1 P\nX 1x1 2\n" } });
            Assert.False(File.Exists(Path.Combine(dir, "x.04")));
        }

        [Fact]
        public void LaysTwoByTwoBricksUpToTheEdges()
        {
            string dir = Run(new Dictionary<string, string> { { "four.in", "4 4 P\nR 2x2 4\n" } });
            AssertPlan(Path.Combine(dir, "four.04"), "4 4 P", "1 1 1 R 2X2", "1 3 1 R 2X2", "1 1 3 R 2X2", "1 3 3 R 2X2", "");
        }
    }
}
