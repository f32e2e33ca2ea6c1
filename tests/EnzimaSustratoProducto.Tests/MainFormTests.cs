#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

#endregion

namespace EnzimaSustratoProducto.Tests
{
	//pruebas de cada tarea del MainForm real: botones, menu y manejadores son los que conecta InitializeComponent
	public class MainFormTests : IDisposable
	{
		const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Instance;
		const string Union = "Se ha unido enzima y sustrato";
		MainForm form;

		//cada prueba corre en un directorio temporal, ya que TiemposReaccion.txt es relativo a él
		public MainFormTests()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
			form = new MainForm();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		//acceso por reflexión a los miembros privados del formulario
		T Get<T>(string nombre)
		{
			return (T)typeof(MainForm).GetField(nombre, Privado).GetValue(form);
		}

		object Call(string nombre, params object[] args)
		{
			MethodInfo m = typeof(MainForm).GetMethods(Privado).First(x => x.Name == nombre && x.GetParameters().Length == args.Length);
			return m.Invoke(form, args);
		}

		void Click(string nombre)
		{
			Get<ToolStripItem>(nombre).PerformClick();
		}

		//sin bucle de mensajes la animación avanza llamando al manejador Tick del timer
		void Tick(int veces)
		{
			for (int t = 0; t < veces; t++)
				Call("timer_Tick", form, EventArgs.Empty);
		}

		//avanza hasta que se cumpla la condición, con un tope de ticks
		bool TickHasta(Func<bool> condicion, int tope)
		{
			for (int t = 0; t < tope && !condicion(); t++)
				Tick(1);
			return condicion();
		}

		int Uniones()
		{
			return File.Exists("TiemposReaccion.txt") ? File.ReadAllLines("TiemposReaccion.txt").Count(l => l.StartsWith(Union)) : 0;
		}

		[Fact]
		public void Animacion_MueveSustratosYEnzimasDentroDeLaCaja()
		{
			Rectangle[] inicio = (Rectangle[])Get<Rectangle[]>("Bounds1").Clone();
			Tick(50);
			Rectangle[] bounds = Get<Rectangle[]>("Bounds1");
			Rectangle caja = Get<Rectangle>("ballBox");
			Assert.Equal(Get<ToolStrip>("toolStrip1").Height, caja.Top);
			//sustratos 0..9 y enzimas 10..99
			for (int i = 0; i < 100; i++)
			{
				Assert.NotEqual(inicio[i], bounds[i]);
				Assert.True(caja.Contains(bounds[i]), "objeto " + i + " fuera de la caja: " + bounds[i]);
			}
		}

		[Fact]
		public void Salir_BotonYMenuCierranElFormulario()
		{
			Click("toolStripButtonExit");
			Assert.True(form.IsDisposed);

			form = new MainForm();
			Click("toolStripMenuItem1");
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void Reinicio_DevuelveCadaObjetoASuInicio()
		{
			int[] tipos = (int[])Get<int[]>("Object").Clone();
			Rectangle[] bounds = (Rectangle[])Get<Rectangle[]>("Bounds1").Clone();
			Point[] velocidades = (Point[])Get<Point[]>("velocity").Clone();
			Click("toolStripButtonReaccion");
			Assert.True(TickHasta(() => Get<int[]>("Object").Contains(2), 3000), "no se formó producto");

			Click("toolStripButtonRestart");
			Assert.Equal(tipos, Get<int[]>("Object"));
			Assert.Equal(bounds, Get<Rectangle[]>("Bounds1"));
			Assert.Equal(velocidades, Get<Point[]>("velocity"));
		}

		[Fact]
		public void Pausa_DetieneYReanudaElTimer()
		{
			Timer timer = Get<Timer>("timer");
			ToolStripButton pausa = Get<ToolStripButton>("toolStripButtonPause");
			Assert.True(timer.Enabled);

			Click("toolStripButtonPause");
			Assert.False(timer.Enabled);
			Assert.Equal("Activo", pausa.Text);

			//el item del menu comparte el manejador del boton
			Click("pauseToolStripMenuItem");
			Assert.True(timer.Enabled);
			Assert.Equal("Pausa", pausa.Text);
		}

		[Fact]
		public void Reaccion_RegistraUneYDaProductos()
		{
			Click("toolStripButtonReaccion");
			Rectangle caja = Get<Rectangle>("ballBox");
			string[] log = File.ReadAllLines("TiemposReaccion.txt");
			Assert.StartsWith("------------------------Comienza la reaccion el ", log[0]);
			Assert.Equal("------------------alto.Y " + caja.Height, log[1]);
			Assert.Equal("------------------ancho.X " + caja.Width, log[2]);

			//un sustrato cuya cara encuentra la de una enzima se une a ella
			int[] tipo = Get<int[]>("Object");
			Assert.True(TickHasta(() => Array.IndexOf(tipo, 5, 0, 10) >= 0, 3000), "no hubo union");
			int s = Array.IndexOf(tipo, 5, 0, 10);
			int e = Get<int[]>("usado")[s];
			Assert.Equal(6, tipo[e]);
			Assert.Equal(tipo.Take(10).Count(x => x == 5), Uniones());

			//estado de transición y luego sustrato libre con los dos productos
			Assert.True(TickHasta(() => tipo[s] != 5, 100));
			Assert.Equal(4, tipo[s]);
			Assert.True(TickHasta(() => tipo[s] != 4, 100));
			Assert.Equal(0, tipo[s]);
			Assert.Equal(2, tipo[e]);
			Assert.Equal(3, tipo[91 + e]);

			//un segundo click apaga la reacción y ya nada se une
			Click("toolStripButtonReaccion");
			Assert.Equal("REACCION", Get<ToolStripButton>("toolStripButtonReaccion").Text);
			int uniones = Uniones();
			Tick(1000);
			Assert.Equal(uniones, Uniones());
		}

		[Fact]
		public void Resize_LaCajaSigueAlNuevoTamano()
		{
			form.ClientSize = new Size(400, 300);
			int barra = Get<ToolStrip>("toolStrip1").Height;
			Assert.Equal(new Rectangle(0, barra, 400, 300 - barra), Get<Rectangle>("ballBox"));
		}

		[Fact]
		public void Rebote_EnCadaParedQuedaDentroYInvierteLaVelocidad()
		{
			Rectangle caja = Get<Rectangle>("ballBox");
			Rectangle[] bounds = Get<Rectangle[]>("Bounds1");
			Point[] v = Get<Point[]>("velocity");
			//posición junto a la pared, velocidad hacia ella, posición y velocidad esperadas
			var casos = new[] {
				new { B = new Point(caja.Left + 2, 300), V = new Point(-5, 0), Fin = new Point(caja.Left, 300) },
				new { B = new Point(caja.Right - 43, 300), V = new Point(5, 0), Fin = new Point(caja.Right - 41, 300) },
				new { B = new Point(300, caja.Top + 2), V = new Point(0, -5), Fin = new Point(300, caja.Top) },
				new { B = new Point(300, caja.Bottom - 43), V = new Point(0, 5), Fin = new Point(300, caja.Bottom - 41) },
			};
			foreach (var c in casos)
			{
				bounds[0] = new Rectangle(c.B, new Size(41, 41));
				v[0] = c.V;
				Call("Update", form, caja, 0);
				Assert.Equal(c.Fin, bounds[0].Location);
				Assert.Equal(new Point(-c.V.X, -c.V.Y), v[0]);
			}
		}

		[Fact]
		public void Choque_IntercambiaComponentesNormalesYLosLentosPierden3PorCiento()
		{
			Rectangle[] bounds = Get<Rectangle[]>("Bounds1");
			Point[] v = Get<Point[]>("velocity");
			//dos enzimas de frente: se intercambian las velocidades
			bounds[11] = new Rectangle(300, 300, 23, 23);
			bounds[12] = new Rectangle(310, 300, 23, 23);
			v[11] = new Point(5, 0);
			v[12] = new Point(-3, 0);
			Call("UpdateIfCollidesWith", 11, 12);
			Assert.Equal(new Point(-3, 0), v[11]);
			Assert.Equal(new Point(5, 0), v[12]);

			//sustrato quieto y enzima con normal (0.6, 0.8): el sustrato recibe 0.97 x (-2.52, -3.36)
			bounds[0] = new Rectangle(80, 80, 41, 41);
			bounds[10] = new Rectangle(92, 93, 23, 23);
			v[0] = new Point(0, 0);
			v[10] = new Point(-3, -3);
			Call("UpdateIfCollidesWith", 0, 10);
			Assert.Equal(new Point(-2, -3), v[0]);
			Assert.Equal(new Point(0, 0), v[10]);
		}

		[Fact]
		public void TopesDeVelocidad_SegunElTipoDeObjeto()
		{
			int[] tipo = Get<int[]>("Object");
			Point[] v = Get<Point[]>("velocity");
			tipo[1] = 5;
			tipo[2] = 4;
			v[10] = new Point(20, 5);
			using (Bitmap bmp = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(bmp))
				Call("MainForm_Paint", form, new PaintEventArgs(g, Rectangle.Empty));
			//sustrato y estados 4 y 5 a MaxSpeed1: (20,5) queda en (4,1); el resto a MaxSpeed
			Assert.Equal(new Point(4, 1), v[0]);
			Assert.Equal(new Point(4, 1), v[1]);
			Assert.Equal(new Point(4, 1), v[2]);
			Assert.Equal(new Point(13, 3), v[10]);
			Assert.Equal(new Point(7, 10), v[11]);

			//la enzima acelera un 20%: (7,10) pasa a (8,12) y se recorta a longitud 13
			Call("Update", form, Get<Rectangle>("ballBox"), 11);
			Assert.Equal(new Point(7, 11), v[11]);
		}

		[Fact]
		public void Union_SoloConLasCarasADoceGradosOMenos()
		{
			Click("toolStripButtonReaccion");
			int[] tipo = Get<int[]>("Object");
			Rectangle[] bounds = Get<Rectangle[]>("Bounds1");
			Point[] v = Get<Point[]>("velocity");
			float[] angulo = Get<float[]>("angle");
			//solo el sustrato 0 queda libre; él y la enzima 10 quietos y con las caras enfrentadas
			Func<float, int> probar = anguloEnzima =>
			{
				for (int k = 1; k < 10; k++)
					tipo[k] = 6;
				bounds[0] = new Rectangle(180, 180, 41, 41);
				bounds[10] = new Rectangle(189, 214, 23, 23);
				v[0] = Point.Empty;
				v[10] = Point.Empty;
				//el sustrato gira -10 en su Update antes de compararse: queda en 90
				angulo[0] = 100;
				angulo[10] = anguloEnzima;
				Tick(1);
				return tipo[0];
			};
			Assert.Equal(0, probar(13));
			Assert.Equal(5, probar(12));
			Assert.Equal(6, tipo[10]);

			//la enzima 10, la de índice más bajo, deja su producto 3 en un hueco aparcado, sin pisar otra enzima
			int enzimas = tipo.Count(x => x == 1);
			Assert.True(TickHasta(() => tipo[0] == 0, 100));
			Assert.Equal(3, tipo[91 + 10]);
			Assert.Equal(enzimas, tipo.Count(x => x == 1));
		}
	}
}
