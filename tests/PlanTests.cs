using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    public class PlanTests
    {
        /// <summary>
        /// Writes the .in files into a new folder and answers the program's prompt with its path;
        /// a run that has not ended within ten seconds fails.
        /// </summary>
        static string Run(Dictionary<string, string> inputs)
        {
            string dir = Path.Combine(Path.GetTempPath(), "plan" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (var input in inputs)
                File.WriteAllText(Path.Combine(dir, input.Key), input.Value);
            Console.SetIn(new StringReader(dir + "\n"));
            Console.SetOut(new StringWriter());
            Assert.True(Task.Run(() => typeof(Plan.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] })).Wait(10000));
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
                { "b.in", "2 1 PB\n\nA 1x2 1\n" },
                { "c.in", "6 2 P\nR 1x4 1\nG 1x2 2\nB 1x3 2\nY 1x1 4\n" },
            });
            AssertPlan(Path.Combine(dir, "a.04"), "4 2 P", "1 1 1 R 4X1", "1 1 2 G 3X1", "1 4 2 Y 1X1", "");
            AssertPlan(Path.Combine(dir, "b.04"), "2 1 PB", "1 1 1 A 2X1", "");
            // The 3x1 that would cover the two 1x2 bricks standing in the last columns gives way.
            AssertPlan(Path.Combine(dir, "c.04"), "6 2 P", "1 1 1 R 4X1", "1 5 1 G 1X2", "1 6 1 G 1X2", "1 1 2 B 3X1", "1 4 2 Y 1X1", "");
        }

        [Fact]
        public void TypeDWritesTheFloorsTopDown()
        {
            string dir = Run(new Dictionary<string, string> { { "d.in", "2 1 D\nR 1x2 2\n" }, { "one.in", "1 1 D\nR 1x1 3\n" } });
            AssertPlan(Path.Combine(dir, "d.04"), "2 1 D", "2 1 1 R 2X1", "", "1 1 1 R 2X1", "");
            // A 1x1 grid of type D skips its only cell after the first brick, which ends the build.
            AssertPlan(Path.Combine(dir, "one.04"), "1 1 D", "1 1 1 R 1X1", "");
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
