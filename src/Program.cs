#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace EnzimaSustratoProducto
{
	//clase de arranque del programa
	static class Program
	{
		//punto de entrada: crea el formulario principal y lo ejecuta
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
