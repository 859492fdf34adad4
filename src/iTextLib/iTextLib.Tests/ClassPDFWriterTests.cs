/*
 * Tests ClassPDFWriter by building a three-page source PDF, stamping sign.png onto pages and
 * reading back the destination's content streams. A picture's placement is checked through its cm
 * matrix, and a missing Do operator means no image was drawn.
 */
using System;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace iTextLib.Tests
{
	public class ClassPDFWriterTests
	{
		private string m_png = Path.Combine(AppContext.BaseDirectory, "sign.png");
		/// <summary>
		/// xUnit makes a new instance per test, so each test gets fresh temp files.
		/// </summary>
		private string m_src = Path.GetTempFileName();
		private string m_dest = Path.GetTempFileName();

		public ClassPDFWriterTests()
		{
			//写一个三页的源 PDF
			Document document = new Document();
			PdfWriter.GetInstance(document, new FileStream(m_src, FileMode.Create));
			document.Open();
			for (int i = 0; i < 3; i++)
			{
				document.NewPage();
				document.Add(new Paragraph("page"));
			}
			document.Close();
		}

		//读回目标 PDF 指定页的内容
		private string PageContent(int nPage)
		{
			PdfReader reader = new PdfReader(m_dest);
			string content = Encoding.ASCII.GetString(reader.GetPageContent(nPage));
			reader.Close();
			return content;
		}

		[Fact]
		public void WritePictureScalesOrKeepsOwnSize()
		{
			ClassPDFWriter writer = new ClassPDFWriter(m_src, m_dest);
			writer.WritePicture(1, 100, 200, m_png, 50, 120);
			writer.WritePicture(2, 30, 40, m_png, 0, 0);
			writer.Save();

			// Matrix 120 0 0 50 gives width 120 and height 50, so the last two arguments are
			// height then width.
			Assert.Contains("120 0 0 50 100 200 cm", PageContent(1));
			// Zero sizes keep the image's own size, expected here as 3 by 2.
			Assert.Contains("3 0 0 2 30 40 cm", PageContent(2));
			Assert.DoesNotContain("Do", PageContent(3));
		}

		[Fact]
		public void UnreadablePictureIsSkipped()
		{
			ClassPDFWriter writer = new ClassPDFWriter(m_src, m_dest);
			writer.WritePicture(1, 100, 200, m_png + ".missing", 0, 0);
			// The source has three pages, so page 4 throws, while a missing picture file is
			// silently skipped.
			Assert.Throws<ArgumentOutOfRangeException>(() => writer.WritePicture(4, 100, 200, m_png, 0, 0));
			writer.Save();

			Assert.DoesNotContain("Do", PageContent(1));
		}

		[Fact]
		public void DisposeWithoutSaveWritesDest()
		{
			using (ClassPDFWriter writer = new ClassPDFWriter(m_src, m_dest))
			{
				writer.WritePicture(1, 300, 500, m_png, 0, 0);
			}

			// Disposal alone must have written the destination.
			Assert.Contains("3 0 0 2 300 500 cm", PageContent(1));
		}
	}
}
