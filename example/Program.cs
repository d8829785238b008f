/*
 * Builds a dsByLaw in memory with one row in each of its two tables. Both rows share bylaw_ID "1".
 * The program then reads the rows back through their typed properties and writes them out as XML.
 */
using System;
using AddBylaw;

// Records two bylaws through dsByLaw's typed rows, prints what it reads back
// and writes the dataset's XML to standard output.
class Program
{
	static void Main()
	{
		dsByLaw ds = new dsByLaw();

		// Newtbl_BylawRow only creates a detached row with the table's schema. The row joins
		// tbl_Bylaw, and becomes visible to the loops and the XML output below, only after
		// Rows.Add.
		dsByLaw.tbl_BylawRow bylaw = ds.tbl_Bylaw.Newtbl_BylawRow();
		bylaw.bylaw_ID = "1";
		bylaw.Subject = "Street parking";
		bylaw.Date_En = "2024-03-20";
		bylaw.Number = "12/403";
		ds.tbl_Bylaw.Rows.Add(bylaw);

		// The update row repeats bylaw_ID "1", the same value as the bylaw above.
		dsByLaw.tbl_Bylaw1Row update = ds.tbl_Bylaw1.Newtbl_Bylaw1Row();
		update.bylaw_ID = "1";
		update.Subject = "Street parking, amended";
		update.type_update = "amendment";
		ds.tbl_Bylaw1.Rows.Add(update);

		foreach (dsByLaw.tbl_BylawRow row in ds.tbl_Bylaw.Rows)
		{
			Console.WriteLine("tbl_Bylaw {0}: {1}, number {2}, dated {3}", row.bylaw_ID, row.Subject, row.Number, row.Date_En);
			// FileName is never set, so it is null here and the placeholder is printed instead.
			Console.WriteLine("  FileName: {0}", row.IsFileNameNull() ? "(empty)" : row.FileName);
		}
		foreach (dsByLaw.tbl_Bylaw1Row row in ds.tbl_Bylaw1.Rows)
		{
			Console.WriteLine("tbl_Bylaw1 {0}: {1} ({2})", row.bylaw_ID, row.Subject, row.type_update);
		}

		ds.WriteXml(Console.Out);
		Console.WriteLine();
	}
}
