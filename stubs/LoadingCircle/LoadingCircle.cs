// Stand-in for the third-party spinner control (MRG.Controls.UI.LoadingCircle), which cannot be
// had: a circle of spokes whose bright spoke turns while the control is active, driven by a
// System.Windows.Forms.Timer.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
	public class LoadingCircle : Control
	{
		/// <summary>
		/// Ready-made sizes; setting one sets the radii, spoke count and thickness.
		/// </summary>
		public enum StylePresets
		{
			Custom,
			MacOSX
		}

		private Timer timer;
		private Color color;
		private int innerCircleRadius;
		private int outerCircleRadius;
		private int numberSpoke;
		private int spokeThickness;
		private int progress;
		private StylePresets stylePreset;

		#region constructors
		public LoadingCircle()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			color = Color.DarkGray;
			timer = new Timer();
			timer.Tick += new EventHandler(timer_Tick);
			RotationSpeed = 80;
			StylePreset = StylePresets.MacOSX;
		}
		#endregion

		#region properties
		/// <summary>
		/// True while the spinner turns.
		/// </summary>
		public bool Active
		{
			get { return timer.Enabled; }
			set
			{
				timer.Enabled = value;
				Invalidate();
			}
		}

		/// <summary>
		/// The colour of the bright spoke; the others fade from it.
		/// </summary>
		public Color Color
		{
			get { return color; }
			set { color = value; Invalidate(); }
		}

		public int InnerCircleRadius
		{
			get { return innerCircleRadius; }
			set { innerCircleRadius = value; stylePreset = StylePresets.Custom; Invalidate(); }
		}

		public int OuterCircleRadius
		{
			get { return outerCircleRadius; }
			set { outerCircleRadius = value; stylePreset = StylePresets.Custom; Invalidate(); }
		}

		public int NumberSpoke
		{
			get { return numberSpoke; }
			set { numberSpoke = Math.Max(1, value); stylePreset = StylePresets.Custom; Invalidate(); }
		}

		public int SpokeThickness
		{
			get { return spokeThickness; }
			set { spokeThickness = value; stylePreset = StylePresets.Custom; Invalidate(); }
		}

		/// <summary>
		/// Milliseconds between two steps of the turn.
		/// </summary>
		public int RotationSpeed
		{
			get { return timer.Interval; }
			set { timer.Interval = Math.Max(1, value); }
		}

		public StylePresets StylePreset
		{
			get { return stylePreset; }
			set
			{
				if (value == StylePresets.MacOSX)
				{
					InnerCircleRadius = 5;
					OuterCircleRadius = 11;
					NumberSpoke = 12;
					SpokeThickness = 2;
				}
				stylePreset = value;
			}
		}
		#endregion

		#region drawing
		private void timer_Tick(object sender, EventArgs e)
		{
			progress = (progress + 1) % numberSpoke;
			Invalidate();
		}

		/// <summary>
		/// Draws the spokes round the centre; while active the bright spoke is the current step
		/// and the ones behind it fade out.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
			PointF centre = new PointF(Width / 2f, Height / 2f);

			for (int spoke = 0; spoke < numberSpoke; spoke++)
			{
				int behind = (progress - spoke + numberSpoke) % numberSpoke;
				int alpha = Active ? 255 - behind * 200 / numberSpoke : 60;
				double angle = 2 * Math.PI * spoke / numberSpoke;
				PointF inner = new PointF(centre.X + (float)(innerCircleRadius * Math.Cos(angle)), centre.Y + (float)(innerCircleRadius * Math.Sin(angle)));
				PointF outer = new PointF(centre.X + (float)(outerCircleRadius * Math.Cos(angle)), centre.Y + (float)(outerCircleRadius * Math.Sin(angle)));
				using (Pen pen = new Pen(Color.FromArgb(alpha, color), spokeThickness))
				{
					pen.StartCap = LineCap.Round;
					pen.EndCap = LineCap.Round;
					e.Graphics.DrawLine(pen, inner, outer);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				timer.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
