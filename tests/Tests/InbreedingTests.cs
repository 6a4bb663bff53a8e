/*
 * Checks SyraVio.inbreeding on pedigrees small enough to work by hand. Pedigree writes the lines
 * to a temporary file, and LoadMatrixFile reads it into str_kirva. CalcMatrix_all then fills each
 * animal's inbreeding and factor, which the tests read back by 1-based index. Saving and
 * reloading, error strings and range checks are tested on the same files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using SyraVio;
using Xunit;

namespace Tests
{
	public class InbreedingTests
	{
		// Writes a pedigree file: one animal a line, index, dam, sire, factor, inbreeding.
		static string Pedigree(params string[] lines)
		{
			string path = Path.GetTempFileName();
			// Spaces in the test lines become tabs, the field separator of the files these tests
			// load.
			File.WriteAllLines(path, lines.Select(l => l.Replace(' ', '\t')));
			return path;
		}

		// Two founders, two full sibs, their offspring.
		static readonly string[] full_sibs = { "1 0 0 1 0", "2 0 0 1 0", "3 1 2 1 0", "4 1 2 1 0", "5 3 4 1 0" };

		static void AssertValues(inbreeding matrix, decimal[] inb, decimal[] factor)
		{
			for (int l = 1; l <= inb.Length; l++)
			{
				Assert.Equal(inb[l - 1], matrix.str_kirva[l].output_inb, 12);
				Assert.Equal(factor[l - 1], matrix.str_kirva[l].factor, 12);
			}
		}

		/// <summary>
		/// Animal 5, the offspring of full sibs, gets 0.25. The factor, read as 1 from the file,
		/// becomes 0.5 for every animal with both parents known.
		/// </summary>
		static readonly decimal[] full_sibs_inb = { 0, 0, 0, 0, 0.25m }, full_sibs_factor = { 1, 1, 0.5m, 0.5m, 0.5m };

		[Fact]
		public void LoadMatrixFile_and_CalcMatrix_all_give_the_inbreeding()
		{
			var matrix = new inbreeding();
			Assert.Equal("", matrix.LoadMatrixFile(Pedigree(full_sibs)));
			Assert.Equal(5, matrix.CalcMatrix_all());
			AssertValues(matrix, full_sibs_inb, full_sibs_factor);
		}

		[Fact]
		public void CalcKirva_gives_the_inbreeding_of_a_trial_mating()
		{
			var matrix = new inbreeding();
			matrix.LoadMatrixFile(Pedigree("1 0 0 1 0", "2 0 0 1 0", "3 0 0 1 0", "4 1 2 1 0", "5 1 3 1 0"));
			matrix.CalcMatrix_all();
			// Animals 4 and 5 are half sibs through animal 1, so their offspring gets 0.125; an
			// unknown parent gives 0.
			Assert.Equal(0.125, matrix.CalcKirva(4, 5), 12);
			Assert.Equal(0, matrix.CalcKirva(0, 5));
		}

		[Fact]
		public void SaveMatrixFile_writes_a_file_that_loads_to_the_same_values()
		{
			var culture = CultureInfo.CurrentCulture;
			// Where the decimal separator is a comma, the file still reads back.
			var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			// With '.' as the group separator, numbers read or written in the current culture
			// would not come back with the same values.
			comma.NumberFormat.NumberDecimalSeparator = ",";
			comma.NumberFormat.NumberGroupSeparator = ".";
			// The finally block restores CurrentCulture so that later code on this thread does not
			// run under the comma culture.
			CultureInfo.CurrentCulture = comma;
			try
			{
				var matrix = new inbreeding();
				matrix.LoadMatrixFile(Pedigree(full_sibs));
				matrix.CalcMatrix_all();
				string path = Path.GetTempFileName();
				Assert.Equal("", matrix.SaveMatrixFile(path));
				var loaded = new inbreeding();
				Assert.Equal("", loaded.LoadMatrixFile(path));
				AssertValues(loaded, full_sibs_inb, full_sibs_factor);
			}
			finally { CultureInfo.CurrentCulture = culture; }
		}

		[Fact]
		public void Bad_files_and_ranges_are_reported()
		{
			Assert.Equal("file_not_Exists", new inbreeding().LoadMatrixFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
			// A missing file and a line with four fields each return their own error string.
			Assert.Equal("eror while read then file", new inbreeding().LoadMatrixFile(Pedigree("1 0 0 1 0", "2 0 0 1")));

			var matrix = new inbreeding();
			matrix.LoadMatrixFile(Pedigree(full_sibs));
			// A range starting at 0, or ending before its start, is refused.
			Assert.False(matrix.CalcMatrix(0, 5));
			Assert.False(matrix.CalcMatrix(3, 2));

			matrix = new inbreeding();
			matrix.LoadMatrixFile(Pedigree("1 0 0 1 0", "2 0 0 1 0", "3 1 9 1 0"));
			// Sire 9 is not in the file, so the count returned is 0.
			Assert.Equal(0, matrix.CalcMatrix_all());
		}

		[Fact]
		public void LoadMatrixFile_twice_gives_the_same_pedigree()
		{
			var matrix = new inbreeding();
			string path = Pedigree(full_sibs);
			matrix.LoadMatrixFile(path);
			Assert.Equal("", matrix.LoadMatrixFile(path));
			// A second load replaces the pedigree instead of appending to it, so the count stays
			// 5.
			Assert.Equal(5, matrix.MatrixCount);
			Assert.Equal(5, matrix.CalcMatrix_all());
			AssertValues(matrix, full_sibs_inb, full_sibs_factor);
		}
	}
}
