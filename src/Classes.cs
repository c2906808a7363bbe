/*
 * Holds plain records for questions, topics and topic PDFs, plus a line segment that draws itself
 * with its own pen. KonuPDF.listPdf is static, so every caller shares one list.
 */
using System.Collections.Generic;
using System.Drawing;
internal class Soru
{
    public int SoruID { get; set; }
    public int KonuID { get; set; }
    public int SoruNo { get; set; }
    public string Resim { get; set; }
    public string Cevap { get; set; }
}
internal class Konu
{
    public int KonuID { get; set; }
    public int SayfaNo { get; set; }
    public string Resim { get; set; }
}
internal class Segment
{
    public Pen Pen;
    public Point Point1, Point2;
    public Segment(Pen pen, Point point1, Point point2)
    {
        this.Pen = pen;
        this.Point1 = point1;
        this.Point2 = point2;
    }
    /// <summary>
    /// Draws one straight line from Point1 to Point2 on the given surface. The caller supplies the
    /// Graphics, and the Pen comes from the constructor.
    /// </summary>
    public void Draw(Graphics gr)
    {
        gr.DrawLine(this.Pen, Point1, Point2);
    }
}

class KonuPDF
{
    public int SinifID { get; set; }
    public string KonuKayitID { get; set; }
    public string PdfYolu { get; set; }
    public string KonuPdfPath { get; set; }

    public static List<KonuPDF> listPdf = new List<KonuPDF>();
}
