/*
 * Turns a list of notes into rows of the Notas report, one row per note, and names the report
 * after the last note in the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CLASES;
using CONTROLADORA;

namespace REPORTES
{
    public partial class NotasFrm : Form
    {
        private List<cNota> _lista;
        public NotasFrm(List<cNota> lista)
        {
            _lista = lista;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {            
            DataTable dtNotas = new DataTable();
            dtNotas.Columns.Add("Receptor", typeof(string));
            dtNotas.Columns.Add("Emisor", typeof(string));
            dtNotas.Columns.Add("Aviso", typeof(string));
            dtNotas.Columns.Add("Respuesta", typeof(string));
            dtNotas.Columns.Add("R", typeof(string));
                        
            dtNotas.Columns.Add("Nota", typeof(string));            
            DataRow dr = null;
            cNota head = null;
            // head ends up holding the last note, so the display name below reflects that note's
            // kind and date.
            foreach (cNota obj in _lista)
            {
                head = obj;
                dr = dtNotas.NewRow();
                dr["Receptor"] = obj.Para;
                dr["Emisor"] = obj.Emisor.Nombre;
                dr["Aviso"] = obj.Aviso.ToShortDateString();
                dr["Respuesta"] = obj.Respuesta;
                if (obj.Resuelto) dr["R"] = "Si";
                else dr["R"] = "No";
                dr["Nota"] = obj.Nota;
                dtNotas.Rows.Add(dr);
            }
            
            // An empty list leaves head null, so the report keeps its default display name and
            // shows no rows.
            if (head != null)
            {
                // An Aviso of 5 March gives "Mantenimiento 5-3" when M() holds and "Novedades 5-3"
                // otherwise; day and month are not zero-padded.
                if (head.M()) this.reportViewer1.LocalReport.DisplayName = "Mantenimiento " + head.Aviso.Day + "-" + head.Aviso.Month;
                else this.reportViewer1.LocalReport.DisplayName = "Novedades " + head.Aviso.Day + "-" + head.Aviso.Month;
            }
            // Replaces the designer's typed-dataset binding with this table before the refresh
            // renders it.
            this.bs_Notas.DataSource = dtNotas;

            this.reportViewer1.RefreshReport();
        }
    }
}
