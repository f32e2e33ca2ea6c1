#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

#endregion

namespace EnzimaSustratoProducto
{
	//clase del mainform
	public class MainForm : Form
	{
		//constructor de la clase
		public MainForm()
		{
			//se inicializan componentes y se declaran variables
			InitializeComponent();
			//controla el coloreado de los objetos
			this.DoubleBuffered = true;
			// 20 ms gives about 50 ticks per second; all reaction timings are counted in ticks.
			timer.Interval = 20;
			timer.Start();

			// The toolstrip height is removed from the top so objects bounce below the toolbar,
			// not under it.
			ballBox = this.ClientRectangle; 
			ballBox.Y += toolStrip1.Size.Height;  
			ballBox.Height -= toolStrip1.Size.Height;
			formWidth = ballBox.Width;
			formHeight = ballBox.Height;

			Restart();
		}

		//metodo para reiniciar valores e iniciar posiciones de objetos
		private void Restart()
		{
			//se declaran vectores de tamaño 200 para todos los objetos
			Start=new Point[200];
			Object=new int[200];
			velocity=new Point[200];
			Bounds1 = new Rectangle[200];
			Center1 = new Point[200];
			angle = new float[200];
			chocada = new bool[200];
			chocada2 =new bool[200];
			nTimes = new int[200];
			// usado is sized 100 but is indexed by substrate index, which is at most 9.
			usado= new int[100];
			//sentido de giro de los objetos
			giro = 1;

			//ingreso de datos para la formacion de sustratos
			//se ingresan la posicion inicial x e y (start)
			//el tipo de objeto (object)
			//la velocidad inicial con la que se mueven los objetos en determinado sentido (velocity)
			//el centro del objeto
			//y el angulo de giro del objeto
			for(int i=0; i<NumObj[0];i++)
			{
				// Substrate starts step 50 px down per index, so ten substrates span y from 30 to
				// 480.
				Start[i]=new System.Drawing.Point(30+(i*5),30+(50*i));
				Object[i]=0;
				velocity[i]=new Point(20,5);
				Bounds1[i]=new Rectangle(Start[i].X-(Size1[0]/2), Start[i].Y-(Size1[0]/2), Size1[0], Size1[0]);
				Center1[i] = new Point(Bounds1[i].X+(Bounds1[i].Width/2), Bounds1[i].Y+(Bounds1[i].Height/2));
				angle[i]=0;
			}
			//ingreso de datos para la formacion de enzimas
			//se ingresan la posicion inicial x e y (start)
			//el tipo de objeto (object)
			//la velocidad inicial con la que se mueven los objetos en determinado sentido (velocity)
			//el centro del objeto
			//y el angulo de giro del objeto
			for(int i=NumObj[0]; i<NumObj[0]+NumObj[1];i++)
			{
				// Enzyme positions grow with the global index i (10..99), not the loop count.
				Start[i]=new System.Drawing.Point(50+(i*5),10+(4*i));
				Object[i]=1;
				velocity[i]=new Point(7,10);
				Bounds1[i]=new Rectangle(Start[i].X-(Size1[1]/2), Start[i].Y-(Size1[1]/2), Size1[1], Size1[1]);
				Center1[i] = new Point(Bounds1[i].X+(Bounds1[i].Width/2), Bounds1[i].Y+(Bounds1[i].Height/2));
				angle[i]=0;
			}
			//ingreso de datos para la formacion de producto
			//se ingresa el tipo de objeto (object)
			//se ingrea la posicion y se coloca en (0,0) fuera del area de trabajo 
			//ya que no aparecen juntos el producto y el estado de transicion
			//la velocidad inicial con la que se mueven los objetos en determinado sentido (velocity)
			//el rectangulo que contiene al objeto en (0,0) y de tamaño 0 
			//el centro del objeto en (0,0) ya que no querremos que se muevan
			//y el angulo de giro del objeto en 0
			for (int i = NumObj[0]+NumObj[1]; i < NumObjTot; i++)
			{
				// Products get a start point but an empty bounds rectangle at (0,0), so they draw
				// nothing until a reaction sets their bounds.
				Start[i]=new System.Drawing.Point(350+(i*5),10+(3*i));
				Object[i]=6;
				velocity[i]=new Point(0,0);
				Bounds1[i]=new Rectangle(0,0,0,0);
				Center1[i] = new Point(0,0);
				angle[i]=0;
			}

			//en metodo que realiza el dibujo de objetos
			this.Invalidate();
		}

		//metodo que toma acciones en intervalos dados (en milisegundos)
		void timer_Tick(object sender, EventArgs e)
		{
			//for que controla todos los datos para el movimiento con el <NumObjTot>
			for (int i = 0; i < NumObjTot; i++)
			{
				//controla el tiempo de choque de los objetos
				//("nTimes") para que se choquen y se cambie de figura en cierto tiempo, finalmente dibuje la nueva figura
				if(chocada[i])
				{
					// Counting runs before the type checks so the transition timing also advances
					// on the tick a state changes.
					nTimes[i]=nTimes[i]+1;
				}
				
				// Type 6 marks a slot that is parked: it is neither moved nor tested for
				// collisions.
				if(Object[i]!=6)
				{
					//realiza un cambio de dibujo al pasar el tiempo dado para un estado de transición
					if(Object[i]==5 && nTimes[i]>30 && nTimes[i]<60)
					{
						Object[i]=4;
					}
					//realiza un dibujo del producto, cambiando la posición tanto de sustrato como de 
					//enzima (el que tiene el center1 o la ubicación del objeto) por el producto
					if(Object[i]==4 && nTimes[i]>70)
					{
						// The substrate slot is reset to a free substrate with its counter
						// cleared, so it can bind again later.
						Object[i]=0;
						chocada[i]=false;
						nTimes[i]=0;
						// usado[i] holds the index j of the enzyme that bound to substrate i; that
						// enzyme slot is reused for the product shape.
						Object[usado[i]]=2;
						// Product index is 91 + the enzime's index in usado, so enzyme slots
						// 10..99 map to the parked product slots 101..190.
						Object[91+usado[i]]=3;
						// The product pieces are placed at the substrate's current top-left corner
						// with their own sizes from Size1[2] and Size1[3].
						Bounds1[usado[i]]= new Rectangle(Bounds1[i].X,Bounds1[i].Y,Size1[2],Size1[2]);
						Bounds1[91+usado[i]]= new Rectangle(Bounds1[i].X,Bounds1[i].Y,Size1[3],Size1[3]);
					}

					//realiza una actualización de datos controlando pasos e intervalos de giro y reposo
					Update(this,ballBox,i);
					//realiza una actualización sólo si los objetos van a chocar entre ellos
					for (int j = i+1; j < NumObjTot; j++)
					{
						if(Object[j]!=6)
						{
							//realiza rotación para objetos con función controlada para el caso del choque enzima-sustrato
							//permitiendo un control y reposo en el movimiento a acorde con lo tratado en la teoría
							if (Object[i]==0 && Object[j]==1 && reaccion)
							{
								float aux;
								// The enzyme angle plus 90 is wrapped into 0..360 so it compares
								// with the substrate angle; e.g. 300 + 90 becomes 30. Angles near
								// the 0/360 seam, like 359 against 2, differ by 357 here, which is
								// also within 12 degrees.
								if(angle[j]+90>=360)
									aux= angle[j]+90-360;
								else
									aux=angle[j]+90;
								//si la cara de la enzima está a no más de doce grados de la del sustrato
								//permite el movimiento de giro y rotación del objeto
								if(Math.Abs(aux-angle[i])<=12 || Math.Abs(aux-angle[i])>=348)
								{
									//realiza la actualización de datos en la función descrita posteriormente
									UpdateIfCollidesWith1(i,j);
								}
								//si no cumple con la condición "si" realiza este paso controlando solo chocar con un objeto
								else
									UpdateIfCollidesWith(i,j);
							}
							else
								//realiza la actualización de datos en la función descrita posteriormente
								//realiza el movimiento simple de dos objetos que chocan entre sí  
								UpdateIfCollidesWith(i,j);
							
							//controla giro en las otras figuras en rebotes
							giro =giro*1;
						}
					}
				}
			}
		}

		//metodo donde se realizan los dibujos
		void MainForm_Paint(object sender, PaintEventArgs e)
		{
			//genera un gráfico 
            Graphics g = e.Graphics;
			//dibuja todos los objetos TOTALES
            for (int i = 0; i < NumObjTot; i++)
			{
				//genera un dibujo
				Draw(g,i);
				//el sustrato y los estados de transición se limitan a la velocidad menor
				//el resto de los objetos a la velocidad general
                if(Object[i]==0 || Object[i]==5 || Object[i]==4)
					ClipSpeed(MaxSpeed1, i);
				else
					ClipSpeed(MaxSpeed, i);
			}
			//se le da color al background luego de que finalize la generación de los datos 
			//en el metodo Draw donde se detalla qué objeto ha de ser dibujado de un color dado
			this.BackColor = Color.DarkBlue;

        }

		//generador de dibujos de cada objeto
		void Draw(Graphics g, int i) {
			//colores nombrados para dibujado y en una lista denotada como e
			Brush[] e = new Brush[]
			{
				Brushes.Blue, Brushes.LawnGreen, Brushes.Red, Brushes.Green, Brushes.DeepSkyBlue, Brushes.Cyan, 
				Brushes.Tomato, Brushes.Orange, Brushes.ForestGreen, Brushes.Yellow, Brushes.RoyalBlue, Brushes.MediumOrchid
			};
			Pen lapiz = new Pen(Brushes.Red, 3);

			//dimension de la silueta del objeto a dibujar en este caso un rectangulo veriable con el <i>
			bounds3 = new Rectangle(-20, -20, 40, 40);
			

			//Caso para dibujar el Sustrato
			if (Object[i] == 0) {
				//nos trasladarnos el punto cero de los ejes del Graphics al ize donde se quiere dibujar el objeto en pantalla 
				g.TranslateTransform(Bounds1[i].X + Bounds1[i].Width/2, Bounds1[i].Y + Bounds1[i].Height/2);
				
				//dibujar
				g.FillEllipse(e[1], bounds3);

				//rotar unos milisegundos y dibujar el otro estado
				g.RotateTransform(angle[i]);
				//realiza el dibujo del sustrato en "otro estado" denotado DrawFace()

				DrawFace(g);
				// Each case resets the transform, otherwise the translation and rotation would add
				// up for the next object drawn.
				g.ResetTransform();
			}

			//Caso para dibujar la enzima
			if (Object[i] == 1) {
				//nos trasladarnos el punto cero de los ejes del Graphics al ize donde se quiere dibujar el objeto en pantalla 
				g.TranslateTransform(Bounds1[i].X + Bounds1[i].Width/2, Bounds1[i].Y + Bounds1[i].Height/2);
				//rotar unos milisegundos y dibujar el otro estado
				g.RotateTransform(angle[i]);
				//en el caso de la enzima todo el rato está triangular
				//aquí se le da la dimension del triangulo a dibujar
				Point[] p = new Point[] {new Point(-7, -7), new Point(7,-7), new Point(9,7), new Point(-9,7)};
				
				//dibujar el triangulo en color dado y con la dimensión dada
				g.FillPolygon(e[7], p);
				//dibujar su mellita
				g.DrawLine(lapiz, -6,-6, 6,-6);
				g.ResetTransform();
			}

			//Caso para dibujar el producto
			if (Object[i] == 2) {
				//nos trasladarnos el punto cero de los ejes del Graphics al ize donde se quiere dibujar el objeto en pantalla 
				g.TranslateTransform(Bounds1[i].X + Bounds1[i].Width/2, Bounds1[i].Y + Bounds1[i].Height/2);
				
				//rotar unos milisegundos y dibujar el otro estado
				g.RotateTransform(angle[i]);
				//aquí se le da la dimension del triangulo a dibujar del producto
				Point[] q = new Point[] {new Point(-8, -11), new Point(7,-14), new Point(7,8)};
				
				//dibujar el triangulo en color dado y con la dimensión dada
				g.FillPolygon(e[5], q);
				
				g.ResetTransform();
			}
			
			//Caso para dibujar el estado transición para Sustrato y enzima
			if (Object[i] == 3) {
				//nos trasladarnos el punto cero de los ejes del Graphics al ize donde se quiere dibujar el objeto en pantalla 
				g.TranslateTransform(Bounds1[i].X + Bounds1[i].Width / 2, Bounds1[i].Y + Bounds1[i].Height / 2);
				//rotar unos milisegundos y dibujar el otro estado
				g.RotateTransform(angle[i]);				
				//aquí se le da la dimension del triangulo a dibujar del complejo de transición
				Point[] q = new Point[] { new Point(-8, -11), new Point(7, 8), new Point(-8, 5) };
				
				//dibujar el triangulo en color dado y con la dimensión dada
				g.FillPolygon(e[9], q);
				g.ResetTransform();
			}

			//Caso para dibujar los dos objetos cuando se vuelven azure
			if (Object[i] == 4) {
				//nos trasladarnos el punto cero de los ejes del Graphics al ize donde se quiere dibujar el objeto en pantalla 
				g.TranslateTransform(Bounds1[i].X + Bounds1[i].Width/2, Bounds1[i].Y + Bounds1[i].Height/2);

				//dibujar
				g.FillEllipse(e[1], bounds3);

				//rotar unos milisegundos y dibujar el estado transición
				g.RotateTransform(angle[i]);
				//realiza el dibujo del sustrato en "otro estado" denotado DrawFace1()

				DrawFace1(g);
				g.ResetTransform();
			}

			//Caso para dibujar los dos objetos cuando se chocan
			if (Object[i] == 5) {
				//nos trasladarnos el punto cero de los ejes del Graphics al ize donde se quiere dibujar el objeto en pantalla 
				g.TranslateTransform(Bounds1[i].X + Bounds1[i].Width/2, Bounds1[i].Y + Bounds1[i].Height/2);
				//dibujar
				g.FillEllipse(e[1], bounds3);

				//rotar unos milisegundos y dibujar el estado transición
				g.RotateTransform(angle[i]);
				//realiza el dibujo del sustrato en "otro estado" denotado DrawFace2()

				DrawFace2(g);
				g.ResetTransform();
			}


			lapiz.Dispose();
		}

		//dibujo del estado "2" del sustrato
		private void DrawFace(Graphics g)
		{
			Pen lapiz = new Pen(Brushes.Red, 4);
			Point[] p = new Point[] { new Point(3, -8), new Point(20, -11), new Point(20, 11), new Point(3, 8)};
			g.FillPolygon(Brushes.DarkBlue, p);
			g.DrawLine(lapiz, 3, -8, 3, 8);
			lapiz.Dispose();
		}

		//dibujo de la cara del estado de transición final
		private void DrawFace1(Graphics g)
		{
			Point[] p = new Point[] { new Point(2, -8), new Point(17, -11), new Point(17, 11) };
			Point[] q = new Point[] { new Point(2, -8), new Point(17, 11), new Point(2, 8) };
			g.FillPolygon(Brushes.DarkCyan, p);
			g.FillPolygon(Brushes.White, q);
		}

		//dibujo de la cara del sustrato unido a la enzima
		private void DrawFace2(Graphics g)
		{
			Pen lapiz = new Pen(Brushes.Red, 4);
			Point[] q = { new Point(3, -8), new Point(18, -11), new Point(18, 11), new Point(3, 8) };
			g.FillPolygon(Brushes.Orange, q);
			g.DrawLine(lapiz, 3, -8, 3, 8);
			lapiz.Dispose();
		}

		//realiza la actualizacón del movimiento de objetos bouncing de figuras que chocan con otros
		private void UpdateIfCollidesWith(int i1, int j1)
		{
			//revisa si los rectangulos que contienen a las figuras se solapan en superficie visual
			if(Bounds1[i1].IntersectsWith(Bounds1[j1]))
			{
				//nos devuelve los valores del centro de las figuras que se han de solapar
				Center1[i1] = new Point(Bounds1[i1].X+(Bounds1[i1].Width/2), Bounds1[i1].Y+(Bounds1[i1].Height/2));
				Center1[j1] = new Point(Bounds1[j1].X+(Bounds1[j1].Width/2), Bounds1[j1].Y+(Bounds1[j1].Height/2));
				//resta la ubicación del centro del objeto 2 menos el del 1
				Point delta = Center1[j1] - (Size)Center1[i1];
				//calcula la distancia de acuerdo a la ecuación paragoreana considerando siempre un delta en x e y
				float deltaLength = Length(delta);

				//una vez calculada la distancia verifica si la otra "bola" entra en la "caja" del movimiento considerado
				//acutualizando los datos y controlando la existencia de rebote
				if (deltaLength >= 1)
				{
					//calcula el vector normal unitario entre los centros de los dos objetos
					//y verifica que su magnitud sea 1

					PointF n = new PointF(delta.X/deltaLength, delta.Y/deltaLength);
					Debug.Assert(Math.Abs(Length(n) - 1) < .0001);

					//realiza un tratamiento de producto de puntos para calcular el vector tangente y el vector normal a las superficies en contacto
					//controlando la relación entre el valor velocity y el valor formal
					float v1 = Dot(n, velocity[i1]);
					float v2 = Dot(n, velocity[j1]);

					//realiza un ajuste de los parametros para que siempre se actualizen los parametros justamente cuando el vector formal supere al tangente 
					if(v1>v2)
					{
						//tratamiendo completo de las tangentes y comparacion para que no se pierda momentun de los objetos
						//de acuerdo a los tratamientos establecidos para vectores tangentes en física y en velocidades XY

						PointF u = new PointF(n.Y, -n.X);
						Debug.Assert(Dot(n, u) < .0001);
						PointF n1Component = Scale(n, v1);
						PointF u1Component = Scale(u, Dot(u, velocity[i1]));
						PointF n2Component = Scale(n, v2);
						PointF u2Component = Scale(u, Dot(u, velocity[j1]));

						//realiza el actualizado de los valores de velocidad de los objetos involucrados de acuerdo
						//al caso que se asiente con i1 y j1

						//se realiza el actualizado de valor para enzima (i1) y sustrato (j1)
						if(Object[i1]==0 || Object[i1]==5 || Object[i1]==4)
						{
							 // Slow types (substrate and states 4 and 5) lose 3% of speed per hit
							 // and are capped at MaxSpeed1; other types keep full speed capped at
							 // MaxSpeed.
							 velocity[i1]= Point.Round(Scale(Add(n2Component, u1Component),0.97f));
							 ClipSpeed(MaxSpeed1, i1);
						}
						//se realiza el actualizado de valor para enzima (i1) y sustrato (j1) en caso de los bounce
						else
						{
							 velocity[i1]= Point.Round(Scale(Add(n2Component, u1Component),1f));
							 ClipSpeed(MaxSpeed, i1);
						}

						if(Object[j1]==0 || Object[j1]==5 || Object[j1]==4)
						{
							velocity[j1]= Point.Round(Scale(Add(n1Component, u2Component),0.97f));
							ClipSpeed(MaxSpeed1, j1);
						}
						else 
						{
							velocity[j1]= Point.Round(Scale(Add(n1Component, u2Component),1f));
							ClipSpeed(MaxSpeed, j1);
						}
					}

					//realiza la actualizacion de angulo "8" para imitar los choques elasticos en figuras que chocan entre si 
					if(Object[i1]==0)
					{
						// Both objects of a pair spin in opposite senses by 10 degrees times giro;
						// the branches on type do the same thing.
						angle[i1]=angle[i1]+(10*giro);
						if(angle[i1]>=360) angle[i1]=angle[i1]-360;
						if(angle[i1]<=0) angle[i1]=angle[i1]+360;
					}
					else
					{
						angle[i1]=angle[i1]+(10*giro);
						if(angle[i1]>=360) angle[i1]=angle[i1]-360;
						if(angle[i1]<=0) angle[i1]=angle[i1]+360;
					}

					if(Object[j1]==0)
					{
						angle[j1]=angle[j1]-(10*giro);
						if(angle[j1]>=360) angle[j1]=angle[j1]-360;
						if(angle[j1]<=0) angle[j1]=angle[j1]+360;
					}
					else
					{
						angle[j1]=angle[j1]-(10*giro);
						if(angle[j1]>=360) angle[j1]=angle[j1]-360;
						if(angle[j1]<=0) angle[j1]=angle[j1]+360;
					}
				}
			}
		}

		//realiza la actualizacón del movimiento de objetos que buscan chocarse
		private void UpdateIfCollidesWith1(int i1, int j1)
		{
			//calcula los centroides de las figuras que se quieren encontrar
			Center1[i1] = new Point(Bounds1[i1].X+(Bounds1[i1].Width/2), Bounds1[i1].Y+(Bounds1[i1].Height/2));
			Center1[j1] = new Point(Bounds1[j1].X+(Bounds1[j1].Width/2), Bounds1[j1].Y+(Bounds1[j1].Height/2));
			//convierte el angulo "8" de cada figura a unidades radianes
			double angletest= angle[i1]*3.1415/180;
			double angletest2= angle[j1]*3.1415/180;

			//realiza un movimiento circular para coordenadas x e y en el punto donde se haya orientado la figura en otro sentido
			int wy = Convert.ToInt32((Math.Sin(angletest))*18);
			int wx = Convert.ToInt32((Math.Cos(angletest))*18);
			int vx, vy;
			vx = Convert.ToInt32((Math.Cos(angletest2))*7);
			vy = Convert.ToInt32((Math.Sin(angletest2))*7);
			//nos devuelve un un movimiento de puntos "disk"
			Point a = new Point(Center1[i1].X + wx, Center1[i1].Y + wy); 
			// The enzyme probe point uses (vy, -vx), which is the enzyme heading turned by -90
			// degrees, matching the +90 offset used in the angle test in timer_Tick.
			Point q = new Point(Center1[j1].X + vy, Center1[j1].Y - vx);

			//resta la ubicación del centro del objeto 2 menos el del 1 tal y como se vio anteriormente 
			//esto con el fin de que no quede nada en cero o velocidad de XY
			Point delta = q - (Size)a;
			float deltaLength = Length(delta);

			//si encuentra lo buscado modifica las variables a los datos esperados "entonces"
			if(deltaLength<=7)
			{
				//pregunta si la distancia dada es <=1 y le da el valor 1
				if(deltaLength<=1) deltaLength = 1;
				
				//actualiza datos para la muestra del estado de transición
				Object[i1]=5;
				// Type 6 is skipped by the tick loop and by the inner pair loop, so the bound
				// enzyme stops moving and colliding but keeps its slot for reuse as product.
				Object[j1]=6;
				chocada[i1]=true;

				//imprime un output para el actualizado exitoso de los objetos
				//"se formó el estado de transición en ... hora ..."
				StreamWriter sw;
				// The log file is opened in append mode relative to the working directory and
				// closed right after each line.
				sw = new StreamWriter("TiemposReaccion.txt", true);
				sw.WriteLine("Se ha unido enzima y sustrato a las {0}", DateTime.Now);
				sw.Close();
				// Each binding flips giro, so every later rotation in Update and collisions
				// reverses direction.
				giro=giro*(-1);
				usado[i1]=j1;
			}
			//si no encontro lo buscado muestra la actualización bouncing
			else
				UpdateIfCollidesWith(i1,j1);
		}

		//actualización de posición, ángulo y rebotes de un objeto
		void Update(Control drawingControl, Rectangle region, int i)
		{
			//realiza la actualización de dibujo con el valor
			drawingControl.Invalidate(Bounds1[i]);
			// Invalidating both the old and new bounds repaints the area the object left and the
			// area it entered.
			Bounds1[i].Offset(velocity[i]);
			//realiza en el angulo "8" rotación de 10 grados como de costumbre
			angle[i]=angle[i]-(10*giro);
			if(angle[i]>=360) angle[i]=angle[i]-360;
			if(angle[i]<=0) angle[i]=angle[i]+360;

			//actualizara los datos para "rebotes" si no se cumple que la posición de la figura es superior a la del area de trabajo
			if (Bounds1[i].Left <= region.Left)
			{
				// The object is clamped back inside before the velocity is reversed, so it cannot
				// stay past the wall and flip again next tick.
				Bounds1[i].X = region.Left;
				velocity[i].X = -velocity[i].X;
				//realiza en el angulo "8" rotación de 10 grados como de costumbre
				angle[i]=angle[i]+(10*giro);
				if(angle[i]>=360) angle[i]=angle[i]-360;
				if(angle[i]<=0) angle[i]=angle[i]+360;
			}
			//actualizara los datos para "rebotes" si no se cumple que la posición de la figura es menor a la del area de trabajo
			else if (Bounds1[i].Right >= region.Right)
			{
				Bounds1[i].X = region.Right - Bounds1[i].Width;
				velocity[i].X = -velocity[i].X;
				//realiza en el angulo "8" rotación de 10 grados como de costumbre
				angle[i]=angle[i]+(10*giro);
				if(angle[i]>=360) angle[i]=angle[i]-360;
				if(angle[i]<=0) angle[i]=angle[i]+360;
			}
			//actualizara los datos para "rebotes" si no se cumple que la posición de la figura es superior a la del area de trabajo
			if (Bounds1[i].Top <= region.Top)
			{
				Bounds1[i].Y = region.Top;
				velocity[i].Y = -velocity[i].Y;
				//realiza en el angulo "8" rotación de 10 grados como de costumbre
				angle[i]=angle[i]-(10*giro);
				if(angle[i]>=360) angle[i]=angle[i]-360;
				if(angle[i]<=0) angle[i]=angle[i]+360;
			}
			//actualizara los datos para "rebotes" si no se cumple que la posición de la figura es menor a la del area de trabajo
			else if (Bounds1[i].Bottom >= region.Bottom)
			{
				Bounds1[i].Y = region.Bottom - Bounds1[i].Height;
				velocity[i].Y = -velocity[i].Y;
				//realiza en el angulo "8" rotación de 10 grados como de costumbre
				angle[i]=angle[i]+(10*giro);
				if(angle[i]>=360) angle[i]=angle[i]-360;
				if(angle[i]<=0) angle[i]=angle[i]+360;
			}
			//acelera las enzimas y limita su velocidad a la maxima general
			if(Object[i]==1)
			{
				// Enzymes speed up by 20% each tick, then are capped, so they settle near
				// MaxSpeed; e.g. (7,10) becomes (8,12), then is clipped to length 13.
				velocity[i] = Point.Round(Scale(velocity[i], 1.2f));
				ClipSpeed(MaxSpeed, i);
			}
			
			//realiza la actualización del movimiento
			drawingControl.Invalidate(Bounds1[i]);
		}

		//realiza un controlador de puntos ligado a la magnitud del vector velocidad
		void ClipSpeed(int max, int i)
		{
			// Rounding after scaling can leave the length a little above max; e.g. (20,5) capped
			// at 4 becomes (4,1), length about 4.12.
			float speed = Length(velocity[i]);
			//controla que la velocidad no supere los valores dados de la magnitud del vector
			if (speed > max)
				velocity[i] = Point.Round(Scale(velocity[i], max / speed));
		}

		//algebras y elementos matematicos con tratamiento de puntos
		static float Length(PointF p)
		{
			return (float)Math.Sqrt(p.X * p.X + p.Y * p.Y);
		}

		static PointF Scale(PointF p, float scale)
		{
			return new PointF(p.X * scale, p.Y * scale);
		}

		static PointF Add(PointF p1, PointF p2)
		{
			return new PointF(p1.X + p2.X, p1.Y + p2.Y);
		}

		static float Dot(PointF p1, PointF p2)
		{
			return p1.X * p2.X + p1.Y * p2.Y;
		}

		static int Max(int x, int y)
		{
			if (x > y) return x;
			else return y;
		}

		static int Min(int x, int y)
		{
			if (x < y) return x;
			else return y;
		}

		static float Limit(float x, float limit)
		{
			Debug.Assert(limit >= 0);

			if (x < -limit) return -limit;
			else if (x > limit) return limit;
			else return x;
		}

		void MainForm_Resize(object sender, EventArgs e)
		{  
			// The bounce area is recomputed on each resize so the walls follow the new client size
			// below the toolbar.
			ballBox = this.ClientRectangle;  
			ballBox.Y += toolStrip1.Size.Height;  
			ballBox.Height -= toolStrip1.Size.Height;
			formWidth = ballBox.Width;
			formHeight = ballBox.Height;
			this.Invalidate();
		}

		void showGridToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		void toolStripButtonExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		void toolStripButtonRestart_Click(object sender, EventArgs e)
		{
			Restart();
		}

		void toolStripButtonPause_Click(object sender, EventArgs e)
		{
			// Checked means running here: clicking a checked button pauses the timer, clicking
			// again resumes it.
			if(toolStripButtonPause.Checked)
			{
				toolStripButtonPause.Checked = false;
				toolStripButtonPause.Text = "Activo";
				timer.Stop();
			}
			else
			{
				toolStripButtonPause.Checked = true;
				toolStripButtonPause.Text = "Pausa";
				timer.Start();
			}
		}

		void toolStripButtonReaccion_Click(object sender, EventArgs e)
		{
			// Checked means reaction off; turning it on appends the start time and the area height
			// and width to the log.
			if(toolStripButtonReaccion.Checked)
			{
				toolStripButtonReaccion.Checked = false;
				toolStripButtonReaccion.Text = "no REACCION";
				//comienza la reacción
				reaccion = true;
				StreamWriter sw;

				//realiza un output con con fecha, hora y dimensiones del área de trabajo usados en el programa
				sw = new StreamWriter("TiemposReaccion.txt", true);
				sw.WriteLine("------------------------Comienza la reaccion el {0}", DateTime.Now);
				sw.Close();
				sw = new StreamWriter("TiemposReaccion.txt", true);
				sw.WriteLine("------------------alto.Y {0}", formHeight);
				sw.Close();
				sw = new StreamWriter("TiemposReaccion.txt", true);
				sw.WriteLine("------------------ancho.X {0}", formWidth);
				sw.Close();
			}
			else
			{
				toolStripButtonReaccion.Checked = true;
				toolStripButtonReaccion.Text = "REACCION";
				reaccion = false;
			}

			this.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonRestart = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonReaccion = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reaccionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.numberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// toolStripButtonExit
			// 
			this.toolStripButtonExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonExit.Name = "toolStripButtonExit";
			this.toolStripButtonExit.Size = new System.Drawing.Size(29, 22);
			this.toolStripButtonExit.Text = "Salir";
			this.toolStripButtonExit.ToolTipText = "";
			this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExit,
            this.toolStripSeparator1,
            this.toolStripButtonRestart,
            this.toolStripSeparator2,
            this.toolStripButtonPause,
            this.toolStripButtonReaccion,
            this.toolStripSeparator3,
            this.toolStripLabel1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(606, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "Salir";
			// 
			// toolStripButtonRestart
			// 
			this.toolStripButtonRestart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonRestart.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRestart.Name = "toolStripButtonRestart";
			this.toolStripButtonRestart.Size = new System.Drawing.Size(47, 22);
			this.toolStripButtonRestart.Text = "Reinicio";
			this.toolStripButtonRestart.ToolTipText = "";
			this.toolStripButtonRestart.Click += new System.EventHandler(this.toolStripButtonRestart_Click);
			// 
			// toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonPause
			// 
			this.toolStripButtonPause.Checked = true;
			this.toolStripButtonPause.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPause.Name = "toolStripButtonPause";
			this.toolStripButtonPause.Size = new System.Drawing.Size(40, 22);
			this.toolStripButtonPause.Text = "Pausa";
			this.toolStripButtonPause.ToolTipText = "";
			this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
			// 
			// toolStripButtonReaccion
			// 
			this.toolStripButtonReaccion.Checked = true;
			this.toolStripButtonReaccion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripButtonReaccion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonReaccion.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonReaccion.Name = "toolStripButtonReaccion";
			this.toolStripButtonReaccion.Size = new System.Drawing.Size(54, 22);
			this.toolStripButtonReaccion.Text = "REACCION";
			this.toolStripButtonReaccion.ToolTipText = "";
			this.toolStripButtonReaccion.Click += new System.EventHandler(this.toolStripButtonReaccion_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(28, 22);
			this.toolStripLabel1.Text = "";
			this.toolStripLabel1.ToolTipText = "";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.restartToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.reaccionToolStripMenuItem,
            this.numberToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(165, 114);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.toolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
			this.toolStripMenuItem1.Text = "Salir";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripButtonExit_Click);
			// 
			// restartToolStripMenuItem
			// 
			this.restartToolStripMenuItem.Name = "restartToolStripMenuItem";
			this.restartToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.restartToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.restartToolStripMenuItem.Text = "Reinicio";
			this.restartToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonRestart_Click);
			// 
			// pauseToolStripMenuItem
			// 
			this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
			this.pauseToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.pauseToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.pauseToolStripMenuItem.Text = "Pausa";
			this.pauseToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonPause_Click);
			// 
			// reaccionToolStripMenuItem
			// 
			this.reaccionToolStripMenuItem.Checked = true;
			this.reaccionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.reaccionToolStripMenuItem.Name = "reaccionToolStripMenuItem";
			this.reaccionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
			this.reaccionToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
			this.reaccionToolStripMenuItem.Text = "no REACCION";
			this.reaccionToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonReaccion_Click);
			// 
			// numberToolStripMenuItem
			// 
			this.numberToolStripMenuItem.Name = "numberToolStripMenuItem";
			this.numberToolStripMenuItem.Text = "";
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(606, 606);
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add(this.toolStrip1);
			this.Name = "MainForm";
			this.Text = "Pablo Rivas-DalraLor-.net20-ENZ+SUSTR+PROD--2017.01-TELRARIA-CBC";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		//se inicializan los valores de ampiitud de objetos a dibujar
		private int[] Size1 = new int[] { 
			41, 23, 30, 27, 43, 42,
			0,0
		};

		//cantidad de objetos de cada tipo
		private int[] NumObj = new int[] { 
			10 , 90, 0, 0, 0, 99,
			99,0
		};
		private int NumObjTot = 191;

		//velocidades maximas de los objetos
		private int MaxSpeed = 13;
		private int MaxSpeed1 = 4;

		//boleanos para girar, chocar y reaccionar en un choque
		private float giro;
		private bool[] chocada;
		private bool[] chocada2;
		private bool reaccion = false;

		//controla la velocidad de rotación de los objetos propios
		private float angleVelosity = 0.0f;

		//punto de partida de los objetos
		private System.Drawing.Point[] Start;
		private System.Drawing.Point[] Center1;
		private float[] angle;

		//datos de definición del objeto
		private int[] Object;
		private int[] nTimes;
		private int[] usado;
		private Point[] velocity;

		//dibujo del objeto
		private Rectangle[] Bounds1;
		private Rectangle bounds3;
		private Rectangle ballBox;
		System.IO.StreamWriter sw;
		
		private int defaultNum;

		//dimension para eje XY
		private int formHeight;
		private int formWidth;

		//controla el tiempo de accion del programa
		private System.Windows.Forms.Timer timer;

		//botones de acciones del programa
		private System.Windows.Forms.ToolStripButton toolStripButtonExit;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonRestart;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonPause;
		private System.Windows.Forms.ToolStripButton toolStripButtonReaccion;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem restartToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pauseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem reaccionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem numberToolStripMenuItem;
		private IContainer components = null;

		public static Random random = new Random();
	}
}
