// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine): not served here.
// A report declares its sections, text objects, parameters and data source connections; an
// unknown section, object or parameter throws, as the real engine does. Nothing reads a database.
using System;
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        public List<ConnectionInfo> DataSourceConnections { get; } = new List<ConnectionInfo>();
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        /// <summary>Declared parameters by name, with their values (null until set).</summary>
        protected internal Dictionary<string, object> Parametros { get; } = new Dictionary<string, object>();

        public void SetParameterValue(string name, object value)
        {
            if (!Parametros.ContainsKey(name))
            {
                throw new ArgumentException("El reporte no tiene el parámetro " + name);
            }
            Parametros[name] = value;
        }
    }

    public class ReportDefinition
    {
        /// <summary>By index: an unknown index throws.</summary>
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
        /// <summary>By name: an unknown name throws. Only text objects: the callers set .Text without a cast.</summary>
        public Dictionary<string, TextObject> ReportObjects { get; } = new Dictionary<string, TextObject>();
    }

    public class TextObject
    {
        public string Text { get; set; }
    }
}

namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        internal string ServerName, DatabaseName;

        /// <summary>Keeps where the data would come from; user and password are not needed here.</summary>
        public void SetConnection(string server, string database, string user, string password)
        {
            ServerName = server;
            DatabaseName = database;
        }
    }
}
