using System.Drawing;
using GalleNia;
using GalleNia.Tools;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// The program's services that the jobs rest on: where stored media paths resolve, the size of
	/// a rendered text, the e-mail hash of the hosting address.
	/// </summary>
	public class ServicesTests
	{
		static string Full(string stored)
		{
			return GeneralTool.CleanPath(GeneralTool.AddFullPath(stored));
		}

		[Fact]
		public void StoredMediaPathsResolveUnderTheWorkingOrProgramFolder()
		{
			string s = GeneralTool.Slash;
			string work = GeneralTool.GetTmpPath();
			Assert.EndsWith(s, work);

			// A picked file is stored as /tmp/<name>; either spelling resolves into the working folder.
			string stored = GeneralTool.GetTmpFilename("C:\\pics\\b.png");
			Assert.Equal(s + "tmp" + s + "b.png", stored);
			Assert.Equal(GeneralTool.CleanPath(work + "tmp" + s + "b.png"), Full(stored));
			Assert.Equal(Full(stored), Full("\\tmp\\b.png"));
			// A bare name is a file of the working folder itself (SEBase's rule).
			Assert.Equal(GeneralTool.CleanPath(work + "t5.png"), Full("t5.png"));
			// \data\ in any case is shipped beside the program.
			Assert.Equal(GeneralTool.CleanPath(GeneralTool.GetAppDir() + "/data/stamp.png"), Full("\\data\\stamp.png"));
			Assert.Equal(GeneralTool.CleanPath(GeneralTool.GetAppDir() + "/Data/borders/a.png"), Full("/Data/borders/a.png"));

			// Round trip: a full path stays as it is.
			string full = GeneralTool.AddFullPath(stored);
			Assert.Equal(full, GeneralTool.AddFullPath(full));
			Assert.Equal(full, GeneralTool.AddFullPath(GeneralTool.CleanPath(full)));
			Assert.Equal("a" + s + "b" + s + "c", GeneralTool.CleanPath("a\\\\b//c"));
		}

		[Fact]
		public void TextImageIsAsLargeAsItsText()
		{
			SETextImage.SETextImageInfo shortText = SETextImage.CreateImage("Hi", "Arial", Color.Black, Color.Red, 24, false, false, false, 1, 0, Color.Black, Color.Black, 100, false);
			SETextImage.SETextImageInfo longText = SETextImage.CreateImage("Hi there, a longer text", "Arial", Color.Black, Color.Red, 24, false, false, false, 1, 0, Color.Black, Color.Black, 100, false);
			SETextImage.SETextImageInfo twoLines = SETextImage.CreateImage("Hi\nHi", "Arial", Color.Black, Color.Red, 24, false, false, false, 1, 0, Color.Black, Color.Black, 100, false);
			SETextImage.SETextImageInfo bigger = SETextImage.CreateImage("Hi", "Arial", Color.Black, Color.Red, 48, false, false, false, 1, 0, Color.Black, Color.Black, 100, false);

			Assert.True(longText._image.Width > 3 * shortText._image.Width);
			Assert.Equal(shortText._image.Height, longText._image.Height);
			Assert.True(bigger._image.Height > shortText._image.Height);

			// One height per line, adding up to the image's height.
			Assert.Single(shortText._heights);
			Assert.Equal(2, twoLines._heights.Count);
			Assert.Equal(twoLines._image.Height, twoLines._heights[0] + twoLines._heights[1]);
			Assert.True(twoLines._image.Height > shortText._image.Height);
		}
	}
}
