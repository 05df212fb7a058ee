/*
 * Tests MainForm's game by reflection: private fields are read and overwritten, and the private
 * timer and key handlers are invoked directly, with the form as sender. With the timer off, state
 * changes only on an explicit Tick, so each test places the ball or a paddle, ticks, and checks
 * scores, positions or direction.
 */
using System;
using System.Drawing;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using grafika;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives MainForm as its timer and key events would, through its private members.
    /// </summary>
    public class GameTests : IDisposable
    {
        readonly MainForm form = new MainForm();

        public GameTests()
        {
            // Without this the running timer could move the ball between a Set and its assert.
            Get<Timer>("timer1").Enabled = false;
        }

        public void Dispose()
        {
            form.Dispose();
        }

        T Get<T>(string name)
        {
            // An unknown field name makes GetField return null, so the call throws instead of
            // failing an assert.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Set(string name, object value)
        {
            typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        void Call(string name, EventArgs e)
        {
            typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e });
        }

        void Tick()
        {
            Call("Timer1Tick", EventArgs.Empty);
        }

        [Fact]
        public void BallPastAnEdgeScoresAndIsServedAgain()
        {
            // x = -5 lies past the left edge, so one tick should credit player 2.
            Set("ball", new Rectangle(-5, 20, 20, 20));
            Tick();
            Assert.Equal("1", Get<Label>("labelP2score").Text);
            Vector2 direction = Get<Vector2>("ballDirection");
            // The new direction is read back rather than fixed, because the test expects the
            // served ball at (250, 150) already moved one step.
            Assert.Equal(new Rectangle(250 + (int)direction.X, 150 + (int)direction.Y, 20, 20), Get<Rectangle>("ball"));

            // x = scrWidth places the ball at the right edge, crediting player 1.
            Set("ball", new Rectangle(Get<int>("scrWidth"), 20, 20, 20));
            Tick();
            Assert.Equal("1", Get<Label>("labelP1score").Text);
            Assert.Equal("1", Get<Label>("labelP2score").Text);
        }

        [Fact]
        public void KeysMoveThePaddlesWithinTheField()
        {
            Call("MainFormKeyDown", new KeyEventArgs(Keys.W));
            Tick();
            Assert.Equal(98, Get<Rectangle>("player1").Y);
            // From Y = 1 a 2-pixel step would reach -1; the test expects it held at 0.
            Set("player1", new Rectangle(35, 1, 5, 100));
            Tick();
            Assert.Equal(0, Get<Rectangle>("player1").Y);
            Call("MainFormKeyUp", new KeyEventArgs(Keys.W));

            // The paddle is 100 high, so this is the lowest top edge that keeps it in the field.
            int bottom = Get<int>("scrHeight") - 100;
            Set("player1", new Rectangle(35, bottom - 1, 5, 100));
            Call("MainFormKeyDown", new KeyEventArgs(Keys.S));
            Tick();
            Tick();
            Assert.Equal(bottom, Get<Rectangle>("player1").Y);
            Call("MainFormKeyUp", new KeyEventArgs(Keys.S));
            Set("player1", new Rectangle(35, 100, 5, 100));
            Tick();
            Assert.Equal(100, Get<Rectangle>("player1").Y);

            Call("MainFormPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Up));
            Tick();
            Assert.Equal(98, Get<Rectangle>("player2").Y);
            Call("MainFormKeyUp", new KeyEventArgs(Keys.Up));
            // After Up is released, Down should move player 2 from 98 back to 100.
            Call("MainFormPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Down));
            Tick();
            Assert.Equal(100, Get<Rectangle>("player2").Y);
        }

        [Fact]
        public void PaddlesTurnTheBallAndThreeContactsSpeedItUp()
        {
            Set("ballDirection", new Vector2(3, -2));
            Set("ball", new Rectangle(455, 140, 20, 20));
            Tick();
            Assert.Equal(new Vector2(-3, -2), Get<Vector2>("ballDirection"));
            Set("ball", new Rectangle(30, 140, 20, 20));
            Tick();
            Assert.Equal(new Vector2(3, -2), Get<Vector2>("ballDirection"));
            Set("ball", new Rectangle(455, 140, 20, 20));
            Tick();
            // The test expects (3, -2) to grow to (-4, -3) on the tick after the third paddle
            // contact.
            Set("ball", new Rectangle(250, 140, 20, 20));
            Tick();
            Assert.Equal(new Vector2(-4, -3), Get<Vector2>("ballDirection"));
        }
    }
}
