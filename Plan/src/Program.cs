/*
 * Reads each .in file in a directory typed at the console, which gives a grid size, a mode and a
 * stock of coloured bricks, then lays the bricks floor by floor over an X by Y grid and writes the
 * layout to a matching .04 file. Main parses the file into the static pieces list. It then scans
 * the current floor's map for the first free cell and tries the longest brick along X, falling
 * back to shorter ones, a 2x2 and then bricks along Y. Divide takes one unit from the stock. A
 * full map opens a new floor, and the build stops when a cell cannot get a 1x1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Plan
{
    class Program
    {
        /// <summary>
        /// Grid size read from each file's header; di2 indexes along X and dj along Y, and the
        /// occupancy map is sized X by Y.
        /// </summary>
        static int X = 0;
        static int Y = 0;
        /// <summary>
        /// Mode token from the header, compared case-insensitively: D and DB reverse the floor
        /// order in the output, and P and PB feed the placement condition.
        /// </summary>
        static string type;
        /// <summary>
        /// Stock of bricks, one entry per input line: red, green, blue, the two size numbers as
        /// written, and how many remain; Divide lowers the last value as bricks are used.
        /// </summary>
        static List<Tuple<int, int, int, int, int, int>> pieces = new List<Tuple<int, int, int, int, int, int>>();
        /// <summary>
        /// One list per floor of placed bricks: hex colour, extent along X, extent along Y, start
        /// X, start Y and the one-based floor number; the last list is the floor being filled.
        /// </summary>
        static List<List<Tuple<string, int, int, int, int, int>>> Floors = new List<List<Tuple<string, int, int, int, int, int>>>();

        static void Main(string[] args)
        {
            string path = "";
            Console.Write("Zadejte adresu: ");
            path = Console.ReadLine();
            string npath = path;
            DirectoryInfo di = new DirectoryInfo(path);

            // Only files with the .in extension directly in the directory are processed, each on
            // its own.
            FileInfo[] fileInfo = di.GetFiles("*.in");
            foreach (FileInfo fi in fileInfo)
            {
                // The static lists would otherwise carry over between files, so they are emptied
                // before each parse; X, Y and type are overwritten by the header.
                pieces.Clear();
                Floors.Clear();
                // The same path, with its extension swapped, also names the output file.
                npath = path + "\\" + fi.Name;
                FileStream fs = new FileStream(npath, FileMode.Open, FileAccess.Read);
                // Disposing the reader also closes the file stream opened above.
                using (StreamReader sr = new StreamReader(fs))
                {
                    // The header holds width, height and mode separated by spaces; a number that
                    // fails to parse leaves 0.
                    List<string> t = Separate(sr.ReadLine());
                    Int32.TryParse(t[0], out X);
                    Int32.TryParse(t[1], out Y);
                    type = t[2];
                    while (!sr.EndOfStream)
                    {
                        t = Separate(sr.ReadLine());
                        // Blank lines give an empty token list and are skipped.
                        if (t.Count == 0) continue;
                        int R, G, B, x, y, p = 0;
                        switch (t[0])
                        {
                            case "A": R = 0; G = 255; B = 255; break;
                            case "R": R = 255; G = 0; B = 0; break;
                            case "G": R = 0; G = 255; B = 0; break;
                            case "B": R = 0; G = 0; B = 255; break;
                            case "Y": R = 255; G = 255; B = 0; break;
                            // An unknown colour letter returns from Main, so neither this file's
                            // plan nor that of any later file is written.
                            default: return;
                        }
                        // Size tokens such as "1x4" are upper-cased and split on X, giving x = 1
                        // and y = 4; the third token is the count.
                        List<string> o = t[1].ToUpper().Split('X').ToList();
                        Int32.TryParse(o[0], out x);
                        Int32.TryParse(o[1], out y);
                        Int32.TryParse(t[2], out p);
                        pieces.Add(new Tuple<int, int, int, int, int, int>(R, G, B, x, y, p));
                    }


                }

                #region Vypočítávání & tisknutí

                bool full = false;
                // The cursor walks the grid with X varying fastest and resumes from where the last
                // brick started instead of restarting each round.
                int di2 = 0;
                int dj = 0;

                Floors.Add(new List<Tuple<string, int, int, int, int, int>>());
                // Marks the cells covered on the current floor; a fresh map replaces it for each
                // new floor.
                bool[,] map = new bool[X, Y];
                // True until the first brick of the file is attempted; it is used only in the
                // placement condition.
                bool first = true;
                while (!full)
                {
                    // Advances to the next free cell. Example with X = 3, Y = 2 and only (0,1)
                    // free: from (0,0) it steps to (1,0) and (2,0), then wraps to di2 = 0, dj = 1
                    // and stops.
                    while (map[di2, dj])
                    {
                        if (di2 < X - 1) di2++;
                        else
                        {
                            di2 = 0;
                            if (dj < Y - 1) dj++;
                            else
                            {
                                // Passing the last cell means every cell is covered, so a new
                                // floor starts with an empty map at the origin.
                                map = new bool[X, Y];
                                Floors.Add(new List<Tuple<string, int, int, int, int, int>>());
                                di2 = 0;
                                dj = 0;
                            }
                        }
                    }
                    // Skips a free cell only when every clause is false, which needs di2 equal to
                    // both 0 and X - 1 and dj equal to both 0 and Y - 1, so a 1x1 grid that is not
                    // type P or PB and not on its first pass; in every other case a brick is
                    // placed. A skipped cell ends the build and drops the floor just opened.
                    if (di2 != 0 || di2 != X - 1 || dj != 0 || dj != Y - 1 || type.ToUpper() == "P" || type.ToUpper() == "PB" || first)
                    {
                        // Chooses by cells left along X: four or more tries a 1x4 along X, and
                        // each failure jumps to the next shorter case, so for X - di2 = 5 the
                        // order is 1x4, 1x3, the two-cell options, then bricks along Y.
                        switch (X - di2)
                        {
                            case 1:
                                // Here the brick runs along Y, sized by the cells left along Y,
                                // and each failure falls to the next shorter length down to 1x1.
                                switch (Y - dj)
                                {

                                    case 1:
                                        // Every fallback chain ends here, so a missing 1x1 brick
                                        // at a free cell is what ends the build.
                                        if (pieces.Any(c => c.Item4 == 1 && c.Item5 == 1 && c.Item6 > 0))
                                        {
                                            var i = Divide(1, 1);
                                            // The colour is stored as six hex digits built from
                                            // the RGB entries; Floors.Count() is the number of the
                                            // floor being filled, counting from 1.
                                            Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 1, 1, di2, dj, Floors.Count()));
                                            map[di2, dj] = true;
                                        }
                                        else
                                        {
                                            // Removes the whole unfinished floor, including bricks
                                            // already listed in it, whose stock counts stay spent.
                                            Floors.RemoveAt(Floors.Count - 1);
                                            full = true;
                                        }
                                        break;
                                    case 2:
                                        if (pieces.Any(c => c.Item4 == 1 && c.Item5 == 2 && c.Item6 > 0))
                                        {
                                            var i = Divide(1, 2);
                                            Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 1, 2, di2, dj, Floors.Count()));
                                            map[di2, dj] = true; map[di2, dj + 1] = true;
                                        }
                                        else goto case 1;
                                        break;
                                    case 3:
                                        if (pieces.Any(c => c.Item4 == 1 && c.Item5 == 3 && c.Item6 > 0))
                                        {
                                            var i = Divide(1, 3);
                                            Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 1, 3, di2, dj, Floors.Count()));
                                            map[di2, dj] = true; map[di2, dj + 1] = true; map[di2, dj + 2] = true;
                                        }
                                        else goto case 2;
                                        break;
                                    default:
                                        if (pieces.Any(c => c.Item4 == 1 && c.Item5 == 4 && c.Item6 > 0))
                                        {
                                            var i = Divide(1, 4);
                                            Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 1, 4, di2, dj, Floors.Count()));
                                            map[di2, dj] = true; map[di2, dj + 1] = true; map[di2, dj + 2] = true; map[di2, dj + 3] = true;
                                        }
                                        else goto case 3;
                                        break;
                                }
                                break;
                            case 2:
                            // On the last row along Y only, a 1x2 is laid along X and stored with
                            // extents 2 and 1; otherwise the 2x2 is tried.
                            if (Y - dj == 1 && pieces.Any(c => c.Item4 == 1 && c.Item5 == 2 && c.Item6 > 0) && !map[di2 + 1, dj])
                            {
                                var i = Divide(1, 2);
                                Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 2, 1, di2, dj, Floors.Count()));
                                map[di2, dj] = true; map[di2 + 1, dj] = true;

                            }
                            else
                            {
                                // A 2x2 needs one more cell along each axis, and the three cells
                                // besides the start must be free, since the scan only checks the
                                // start cell.
                                if (di2 < X - 1 && dj < Y - 1)
                                {
                                    if (pieces.Any(c => c.Item4 == 2 && c.Item5 == 2 && c.Item6 > 0) && !map[di2 + 1, dj] && !map[di2, dj + 1] && !map[di2 + 1, dj + 1])
                                    {
                                        var i = Divide(2, 2);
                                        Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 2, 2, di2, dj, Floors.Count()));
                                        map[di2, dj] = true; map[di2 + 1, dj] = true; map[di2, dj + 1] = true; map[di2 + 1, dj + 1] = true;
                                    }
                                    else goto case 1;
                                }
                                else goto case 1;
                            }
                                break;
                            case 3:
                                // The two further cells along X must be free, since the scan only
                                // checked the start cell.
                                if (pieces.Any(c => c.Item4 == 1 && c.Item5 == 3 && c.Item6 > 0) && !map[di2 + 1, dj] && !map[di2 + 2, dj])
                                {
                                    var i = Divide(1, 3);
                                    Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 3, 1, di2, dj, Floors.Count()));
                                    // Marks three cells along X from the start cell, which stays
                                    // within the grid because X - di2 is at least 3 here; they were
                                    // checked free above, as an earlier vertical brick may hold one.
                                    map[di2, dj] = true; map[di2 + 1, dj] = true; map[di2 + 2, dj] = true;
                                }
                                else goto case 2;
                                break;
                            default:
                                // Reached with at least four cells left along X, so di2 + 3 is
                                // inside the grid.
                                if (pieces.Any(c => c.Item4 == 1 && c.Item5 == 4 && c.Item6 > 0) && !map[di2 + 1, dj] && !map[di2 + 2, dj] && !map[di2 + 3, dj])
                                {
                                    var i = Divide(1, 4);
                                    Floors.Last().Add(new Tuple<string, int, int, int, int, int>(pieces[i].Item1.ToString("X2") + pieces[i].Item2.ToString("X2") + pieces[i].Item3.ToString("X2"), 4, 1, di2, dj, Floors.Count()));
                                    map[di2, dj] = true; map[di2 + 1, dj] = true; map[di2 + 2, dj] = true; map[di2 + 3, dj] = true;
                                }
                                else goto case 3;
                                break;
                        }
                        // Cleared after any attempt, so the first clause of the condition applies
                        // only to the first cell of the file.
                        first = false;
                    }
                    else
                    {
                        Floors.RemoveAt(Floors.Count - 1);
                        full = true;
                    }
                }

                List<string> plan = new List<string>();
                plan.Add(X + " " + Y + " " + type);
                // For D and DB the floors are written from the last built down to the first; each
                // line keeps its floor number, so the numbers descend.
                if (type.ToUpper() == "D" || type.ToUpper() == "DB")
                {
                    Floors.Reverse();
                }
                foreach (var floor in Floors)
                {
                    foreach (var t in floor)
                    {
                        string Q = "";
                        // Turns the stored hex colour back into the input letter, the reverse of
                        // the table used while parsing.
                        switch (t.Item1)
                        {
                            case "00FFFF": Q = "A"; break;
                            case "FF0000": Q = "R"; break;
                            case "00FF00": Q = "G"; break;
                            case "0000FF": Q = "B"; break;
                            case "FFFF00": Q = "Y"; break;
                            default: Q = "0"; break;
                        }
                        // Positions are made one-based: a red 1x4 along Y starting at di2 = 0, dj
                        // = 2 on floor 1 is written as "1 1 3 R 1X4".
                        plan.Add(t.Item6 + " " + (t.Item4 + 1) + " " + (t.Item5 + 1) + " " + Q + " " + t.Item2 + "X" + t.Item3);
                    }
                    // A blank line follows each floor's bricks.
                    plan.Add("");
                }
                // The output goes next to the input with the extension .in replaced by .04.
                File.WriteAllLines(Path.ChangeExtension(npath, ".04"), plan);
            }
                #endregion

            }

        /// <summary>
        /// Splits on single spaces and removes the empty tokens that repeated spaces leave, so "10
        /// 5 P" gives three tokens.
        /// </summary>
        private static List<string> Separate(string str)
        {
            var t = str.Split(' ').ToList();
            while (t.Contains("")) t.Remove("");
            return t;
        }

        /// <summary>
        /// Takes one brick of size x by y from the first stock entry with that size and a positive
        /// count, so earlier lines of the same size are used up first. Callers check with Any
        /// beforehand, so a match exists. Tuples are immutable, so the entry is replaced with its
        /// count lowered by one, and the returned index lets the caller read the brick's colour.
        /// </summary>
        private static int Divide(int x, int y)
        {
            int i = pieces.FindIndex(c => c.Item4 == x && c.Item5 == y && c.Item6 > 0);
            pieces[i] = new Tuple<int, int, int, int, int, int>(pieces[i].Item1, pieces[i].Item2, pieces[i].Item3, pieces[i].Item4, pieces[i].Item5, pieces[i].Item6 - 1);
            return i;
        }

    }
}
