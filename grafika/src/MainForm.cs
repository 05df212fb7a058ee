/*
 * Runs a two-paddle ball game on a form. A designer timer fires Timer1Tick, which moves the
 * paddles from held keys, tests the ball against walls, paddles and goal edges, then advances and
 * repaints it. The key handlers only maintain the pressed list, which ProcessInput reads on each
 * tick. NovoRazigravane resets the ball and recomputes the playfield bounds used by both the
 * collision checks and the paddle clamping.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Numerics;

namespace grafika
{
	public partial class MainForm : Form
	{
		Pen myPen1 = new Pen(Color.Green);
		Rectangle player1 = new Rectangle(35, 100, 5, 100);
		Rectangle player2 = new Rectangle(470, 100, 5, 100);
		Rectangle ball = new Rectangle(250, 150, 20, 20);
		Graphics graphics;
		/// <summary>
		/// Per-tick movement in pixels; Draw truncates each component to int when applying it.
		/// </summary>
		Vector2 ballDirection;		
		List<Keys>pressed = new List<Keys>();
		Random gen = new Random();
        private int[] ocenki = new int[5];
        int scrHeight = 0;
        int scrWidth = 0;
        int scoreP1 = 0;
        int scoreP2 = 0;
        /// <summary>
        /// Paddle hits counted since the last speed-up; Timer1Tick resets it once it reaches 3.
        /// </summary>
        int numSchots = 0;
        public MainForm()
        {
            InitializeComponent();			
			// This Graphics is kept for the form's whole lifetime and released in Dispose.
			graphics = this.CreateGraphics();
            NovoRazigravane();
        }
        private void NovoRazigravane()
        {
            ball.X = 250;
            ball.Y = 150;
            // Each axis speed is drawn from -3..3, with 0 replaced by 2, so the ball always moves
            // diagonally. For example, draws of 0 and -1 give a direction of (2, -1).
            int x = gen.Next(-3, 4);
            if (x == 0)
                x = 2;
            int y = gen.Next(-3, 4);
            if (y == 0)
                y = 2;
            ballDirection = new Vector2(x, y);
            // The bounds are recomputed on every serve, so a resized form takes effect from the
            // next rally.
            scrHeight = Size.Height - 40;
            scrWidth = Size.Width - 25;

        }
        void Timer1Tick(object sender, EventArgs e)
		{
            // After three paddle hits, each axis gains one pixel of speed away from zero, so (-3,
            // 2) becomes (-4, 3).
            if (numSchots == 3)
            {
                numSchots = 0;
                if (ballDirection.X < 0)
                {
                    ballDirection.X -= 1;
                }
                else
                {
                    ballDirection.X += 1;
                }
                if (ballDirection.Y < 0)
                {
                    ballDirection.Y -= 1;
                }
                else
                {
                    ballDirection.Y += 1;
                }
            }
            ProcessInput();
            CheckCollisions();
			// Draw moves the ball only after the collisions are tested, so the checks see the
			// position from the previous tick.
			Draw();
		}
        void CheckCollisions()
        {            
                //colision top
                if (ball.Y < 0 )
                {

                    ballDirection.Y = -ballDirection.Y;
                    

                }            
                //colision bottom
                if (ball.Y + ball.Height > scrHeight)
                {

                    ballDirection.Y = -ballDirection.Y;
                  
                }            
                //colision player 2
                if (ball.X + ball.Width >= player2.X && ball.Y + 10>= player2.Y && ball.Y+10 < player2.Y+player2.Height)
                {
                    // The ball flips only while moving toward the paddle, so a ball that still
                    // overlaps it is not sent back and forth.
                    if (ballDirection.X > 0) ballDirection.X = -ballDirection.X;
                    numSchots += 1;
            }
            //colision player 1
            if (ball.X <= player1.X+player1.Width && ball.Y + 10 >= player1.Y && ball.Y + 10 < player1.Y + player1.Height)
            {
                if (ballDirection.X < 0) ballDirection.X = -ballDirection.X;
                numSchots += 1;
            }
            //Player 2 Scored   
            if(ball.X<0)
            {
                scoreP2 += 1;
                labelP2score.Text = Convert.ToString(scoreP2);
                NovoRazigravane();
            }
            //Player 1 Scored
            if (ball.X+ball.Width >= scrWidth)
            {
                scoreP1 += 1;
                labelP1score.Text = Convert.ToString(scoreP1);
                NovoRazigravane();                
            }
            
		}
		void Draw()
		{			
			ball.X +=  (int)ballDirection.X;
			ball.Y += (int)ballDirection.Y;
			
			graphics.Clear(Color.White);
			graphics.DrawRectangle(myPen1, player1);
			graphics.DrawRectangle(myPen1, player2);
			graphics.DrawEllipse(myPen1, ball);
		}
		void ProcessInput()
		{
			if(pressed.Contains(Keys.W))
			{
				// Paddles move 2 pixels per tick and are clamped to the range 0..scrHeight.
				player1.Y -= 2 ;
				if(player1.Y<0){
					player1.Y=0;
				}
			}
			if(pressed.Contains(Keys.S))
			{
				player1.Y += 2;
				if(player1.Y+player1.Height>scrHeight){

                    player1.Y = scrHeight - player1.Height;
				}
			}
			if(pressed.Contains(Keys.Up))
			{
				player2.Y -= 2;
				if(player2.Y<0){
					player2.Y=0;
				}
			}
			if(pressed.Contains(Keys.Down))
			{
				player2.Y += 2;
				if(player2.Y+player1.Height>scrHeight){
                    player2.Y = scrHeight - player1.Height;
				}
			}
		}

        void MainFormKeyDown(object sender, KeyEventArgs e)
		{			
			// Only W and S are handled here; the Contains checks stop key auto-repeat from adding
			// duplicates.
			if(e.KeyCode == Keys.S)
			{
				if(!pressed.Contains(Keys.S))
				{
					pressed.Add(Keys.S);
				}
			}
			if(e.KeyCode == Keys.W)
			{
				if(!pressed.Contains(Keys.W))
				{
					pressed.Add(Keys.W);
				}
			}
			
		}
		/// <summary>
		/// The arrow keys are collected here rather than in KeyDown, again without duplicates.
		/// </summary>
		void MainFormPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if(e.KeyCode == Keys.Up)
			{
				if(!pressed.Contains(Keys.Up))
				{
					pressed.Add(Keys.Up);
				}
			}
			if(e.KeyCode == Keys.Down)
			{
				if(!pressed.Contains(Keys.Down))
				{
					pressed.Add(Keys.Down);
				}
			}
			
		}
		void MainFormKeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.S)
			{			
				// List.Remove does nothing if the key was never added.
				pressed.Remove(Keys.S);
			}
			if(e.KeyCode == Keys.W)
			{			
				pressed.Remove(Keys.W);
			}
			if(e.KeyCode == Keys.Up)
			{			
				pressed.Remove(Keys.Up);
			}
			if(e.KeyCode == Keys.Down)
			{			
				pressed.Remove(Keys.Down);
			}
			
		}
		
	}
}
