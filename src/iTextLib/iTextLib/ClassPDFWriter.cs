using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;


namespace iTextLib
{
	/// <summary>
	/// 在 PDF 中添加手写签名
	/// </summary>
	public class ClassPDFWriter : IDisposable
	{

		//PdfReader 包含 PDF 文件的对象表示形式
		private PdfReader m_pdfReader;
		//PdfStamper 允许向现有 PDF 文档添加内容
		private PdfStamper m_pdfStamper;

		public ClassPDFWriter(string srcPath, string destPath)
		{
			m_pdfReader = new PdfReader(srcPath);
			m_pdfStamper = new PdfStamper(m_pdfReader, new FileStream(destPath, FileMode.Create));
		}

		/// <summary>
		/// 将图片写入PDF文件
		/// </summary>
		/// <param name="nPage">指定页</param>
		/// <param name="x">图片放置的横坐标</param>
		/// <param name="y">图片放置的纵坐标</param>
		/// <param name="picPath">图片的目标路径</param>
		public void WritePicture(int nPage, float x, float y, string picPath, int scaleH, int scaleW)
		{
			//页码超出文档范围时抛出异常，告知调用者
			if (nPage < 1 || nPage > m_pdfReader.NumberOfPages)
			{
				// Pages are numbered from 1, so 0 is rejected as well.
				throw new ArgumentOutOfRangeException("nPage");
			}
			try
			{
				//获取PDF 文档的直接内容，然后才返回在顶部绘制的 PdfContentByte 对象
				//二、获取指定页面的一个内容生成器。该内容生成器的控制器允许你加入文字、图片和其他内容到你指定的页面上。操作是直接对PDF编辑而无需重新创建全部内容。
				PdfContentByte pdfContent = m_pdfStamper.GetOverContent(nPage);
				//打开图片
				iTextSharp.text.Image image = Image.GetInstance(picPath);

				//根据ScaleH所输入的值来改变图片大小
				if (scaleH != 0)
				{
					// A zero scale leaves that dimension at the image's own size, and setting only
					// one dimension changes the aspect ratio.
					image.ScaleAbsoluteHeight(scaleH);
				}
				//根据ScaleW所输入的值来改变图片大小
				if (scaleW != 0)
				{
					image.ScaleAbsoluteWidth(scaleW);
				}
				//到指定的X与Y坐标添加图片
				image.SetAbsolutePosition(x, y);
				//将图片放置在PDF中的坐标
				pdfContent.AddImage(image);

			}
			catch (Exception)
			{
			}

		}

		public void Save()
		{
			// The stamper is closed before the reader because closing it writes the output file
			// from objects the reader still has to supply.
			m_pdfStamper.Close();
			m_pdfReader.Close();
		}

		#region Dispose

		#region IDisposable 成员

		//Dispose() 调用了 Dispose(true)
		protected virtual void Dispose(bool disposeManagedResources)
		{
			if (disposeManagedResources)
			{
				// Disposing always saves and closes the output.
				Save();
			}
		}

		//Dispose() 方法不能被派生类重写
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

		#endregion
	}
}
