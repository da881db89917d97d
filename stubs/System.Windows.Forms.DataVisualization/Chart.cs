// Stand-in for the chart control (System.Windows.Forms.DataVisualization), whose Mono assembly is
// an empty shell: only the members that VelsavikToolboxOnlineFrm and its designer use. It draws
// column series: one column a point, its height by the point's Y value against the largest, in
// the point's colour (else the series' colour), on a white ground over a base line, redrawn
// whenever the points change.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Column
    }

    public class Chart : Control, ISupportInitialize
    {
        public ChartAreaCollection ChartAreas = new ChartAreaCollection();
        public LegendCollection Legends = new LegendCollection();
        public SeriesCollection Series;

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(Pens.Gray, 0, ClientSize.Height - 1, ClientSize.Width, ClientSize.Height - 1);
            foreach (Series tmpSeries in Series)
            {
                int nCount = tmpSeries.Points.Count;
                if (nCount == 0) continue;
                double dMax = 0;
                foreach (DataPoint tmpPoint in tmpSeries.Points) dMax = Math.Max(dMax, tmpPoint.YValues[0]);
                if (dMax <= 0) continue;
                float fWidth = (float)ClientSize.Width / nCount;
                for (int i = 0; i < nCount; i++)
                {
                    DataPoint tmpPoint = tmpSeries.Points[i];
                    float fHeight = (float)(Math.Max(0, tmpPoint.YValues[0]) / dMax * (ClientSize.Height - 1));
                    Color tmpColor = tmpPoint.Color.IsEmpty ? tmpSeries.Color : tmpPoint.Color;
                    using (SolidBrush tmpBrush = new SolidBrush(tmpColor))
                    {
                        e.Graphics.FillRectangle(tmpBrush, i * fWidth + fWidth * 0.1f, ClientSize.Height - fHeight, fWidth * 0.8f, fHeight);
                    }
                }
            }
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
    }

    public class LegendCollection : Collection<Legend>
    {
    }

    public class SeriesCollection : Collection<Series>
    {
        private Chart Owner;

        internal SeriesCollection(Chart tmpOwner)
        {
            Owner = tmpOwner;
        }

        protected override void InsertItem(int index, Series item)
        {
            item.Points.Owner = Owner;
            base.InsertItem(index, item);
            Owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Owner.Invalidate();
        }
    }

    public class ChartArea
    {
        public string Name = "";
        public Axis[] Axes = new Axis[] { new Axis(), new Axis() };
    }

    public class Axis
    {
        public string Title = "";
        public LabelStyle LabelStyle = new LabelStyle();
    }

    public class LabelStyle
    {
        public Color ForeColor = Color.Black;
    }

    public class Legend
    {
        public string Name = "";
    }

    public class Series
    {
        public string Name = "";
        public string ChartArea = "";
        public string Legend = "";
        public string LegendText = "";
        public bool IsVisibleInLegend = true;
        public SeriesChartType ChartType = SeriesChartType.Column;
        public Color Color = Color.Empty;
        public DataPointCollection Points = new DataPointCollection();
        private Dictionary<string, string> CustomProperties = new Dictionary<string, string>();

        public string this[string name]
        {
            get
            {
                string sValue;
                CustomProperties.TryGetValue(name, out sValue);
                return sValue;
            }
            set { CustomProperties[name] = value; }
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Owner;

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            if (Owner != null) Owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (Owner != null) Owner.Invalidate();
        }
    }

    public class DataPoint
    {
        public double XValue;
        public double[] YValues;
        public Color Color = Color.Empty;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }
    }
}
