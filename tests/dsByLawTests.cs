/*
 * Tests dsByLaw's two typed tables: their construction, the typed accessors, the null-flag methods
 * and three serialization round trips. Filled builds one known row per table, and AssertSameRows
 * checks exactly those values. Each round-trip test therefore writes Filled's data, reads it into
 * a new object and reuses the same assertions. The first row leaves FileName null and the second
 * leaves Subject null, so every round trip also shows that nulls survive.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using AddBylaw;
using Xunit;

public class dsByLawTests
{
	/// <summary>
	/// These are the expected column names in declared order; both tables must have exactly these
	/// twelve string columns. The null-flag test builds the Is…Null and Set…Null method names from
	/// them.
	/// </summary>
	static readonly string[] Names = { "bylaw_ID", "Subject", "Date_Fa", "Date_En", "Number", "Reference", "bylaw_Text", "KeyWords", "sal", "FileName", "type_bylaw", "type_update" };

	static dsByLaw Filled()
	{
		dsByLaw ds = new dsByLaw();
		dsByLaw.tbl_BylawRow row = ds.tbl_Bylaw.Newtbl_BylawRow();
		row.bylaw_ID = "bylaw_ID 1";
		row.Subject = "Subject 1";
		row.Date_Fa = "Date_Fa 1";
		row.Date_En = "Date_En 1";
		row.Number = "Number 1";
		row.Reference = "Reference 1";
		row.bylaw_Text = "bylaw_Text 1";
		row.KeyWords = "KeyWords 1";
		row.sal = "sal 1";
		row.type_bylaw = "type_bylaw 1";
		row.type_update = "type_update 1";
		ds.tbl_Bylaw.Rows.Add(row);
		// The untyped NewRow plus a cast only works because tbl_Bylaw1 hands back its typed row
		// class. This row sets FileName but leaves Subject null, the reverse of the first row.
		dsByLaw.tbl_Bylaw1Row row1 = (dsByLaw.tbl_Bylaw1Row)ds.tbl_Bylaw1.NewRow();
		row1.bylaw_ID = "bylaw_ID 2";
		row1.Date_Fa = "Date_Fa 2";
		row1.Date_En = "Date_En 2";
		row1.Number = "Number 2";
		row1.Reference = "Reference 2";
		row1.bylaw_Text = "bylaw_Text 2";
		row1.KeyWords = "KeyWords 2";
		row1.sal = "sal 2";
		row1.FileName = "FileName 2";
		row1.type_bylaw = "type_bylaw 2";
		row1.type_update = "type_update 2";
		ds.tbl_Bylaw1.Rows.Add(row1);
		return ds;
	}

	static void AssertSameRows(dsByLaw ds)
	{
		Assert.Equal("dsByLaw", ds.DataSetName);
		// Assert.Single fails unless exactly one row survives, and IsType fails if that row comes
		// back as a plain DataRow instead of the typed class.
		dsByLaw.tbl_BylawRow row = Assert.IsType<dsByLaw.tbl_BylawRow>(Assert.Single(ds.tbl_Bylaw.Rows));
		Assert.Equal("bylaw_ID 1", row.bylaw_ID);
		Assert.Equal("Subject 1", row.Subject);
		Assert.Equal("Date_Fa 1", row.Date_Fa);
		Assert.Equal("Date_En 1", row.Date_En);
		Assert.Equal("Number 1", row.Number);
		Assert.Equal("Reference 1", row.Reference);
		Assert.Equal("bylaw_Text 1", row.bylaw_Text);
		Assert.Equal("KeyWords 1", row.KeyWords);
		Assert.Equal("sal 1", row.sal);
		Assert.Equal("type_bylaw 1", row.type_bylaw);
		Assert.Equal("type_update 1", row.type_update);
		Assert.True(row.IsFileNameNull());
		dsByLaw.tbl_Bylaw1Row row1 = Assert.IsType<dsByLaw.tbl_Bylaw1Row>(Assert.Single(ds.tbl_Bylaw1.Rows));
		Assert.Equal("bylaw_ID 2", row1.bylaw_ID);
		Assert.Equal("Date_Fa 2", row1.Date_Fa);
		Assert.Equal("Date_En 2", row1.Date_En);
		Assert.Equal("Number 2", row1.Number);
		Assert.Equal("Reference 2", row1.Reference);
		Assert.Equal("bylaw_Text 2", row1.bylaw_Text);
		Assert.Equal("KeyWords 2", row1.KeyWords);
		Assert.Equal("sal 2", row1.sal);
		Assert.Equal("FileName 2", row1.FileName);
		Assert.Equal("type_bylaw 2", row1.type_bylaw);
		Assert.Equal("type_update 2", row1.type_update);
		Assert.True(row1.IsSubjectNull());
	}

	[Fact]
	public void BuildsBothTablesWithTheirColumns()
	{
		dsByLaw ds = new dsByLaw();
		Assert.Equal("dsByLaw", ds.DataSetName);
		// Assert.Same requires the typed property to return the very table registered under that
		// name in Tables, not a separate instance.
		Assert.Same(ds.tbl_Bylaw, ds.Tables["tbl_Bylaw"]);
		Assert.Same(ds.tbl_Bylaw1, ds.Tables["tbl_Bylaw1"]);
		foreach (System.Data.DataTable table in new System.Data.DataTable[] { ds.tbl_Bylaw, ds.tbl_Bylaw1 })
		{
			Assert.Equal(Names.Length, table.Columns.Count);
			for (int i = 0; i < Names.Length; i++)
			{
				Assert.Equal(Names[i], table.Columns[i].ColumnName);
				Assert.Equal(typeof(string), table.Columns[i].DataType);
			}
		}
	}

	[Fact]
	public void RecordsAndReadsBylawsInBothTables()
	{
		AssertSameRows(Filled());
	}

	[Fact]
	public void EmptyFieldsAreNullUntilSetAndAfterCleared()
	{
		dsByLaw ds = new dsByLaw();
		foreach (System.Data.DataRow row in new System.Data.DataRow[] { ds.tbl_Bylaw.Newtbl_BylawRow(), ds.tbl_Bylaw1.Newtbl_Bylaw1Row() })
		{
			foreach (string name in Names)
			{
				System.Type type = row.GetType();
				System.Reflection.PropertyInfo field = type.GetProperty(name);
				// Every column on a fresh detached row goes through null, set, then cleared. The
				// property reads null rather than throwing, and Set…Null restores the null flag.
				System.Func<bool> isNull = () => (bool)type.GetMethod("Is" + name + "Null").Invoke(row, null);
				Assert.True(isNull());
				Assert.Null(field.GetValue(row));
				field.SetValue(row, "x");
				Assert.False(isNull());
				type.GetMethod("Set" + name + "Null").Invoke(row, null);
				Assert.True(isNull());
				Assert.Null(field.GetValue(row));
			}
		}
	}

	[Fact]
	public void XmlRoundTripGivesTheSameTypedRows()
	{
		MemoryStream stream = new MemoryStream();
		Filled().WriteXml(stream);
		// The stream is rewound so that ReadXml starts at the first byte written rather than at
		// the end.
		stream.Position = 0;
		dsByLaw copy = new dsByLaw();
		copy.ReadXml(stream);
		AssertSameRows(copy);
	}

	[Fact]
	public void XmlSerializerRoundTripGivesTheSameTypedRows()
	{
		System.Xml.Schema.XmlSchemaSet schemas = new System.Xml.Schema.XmlSchemaSet();
		dsByLaw.GetTypedDataSetSchema(schemas);
		schemas.Compile();
		Assert.True(schemas.GlobalElements.Contains(new System.Xml.XmlQualifiedName("dsByLaw")));
		// XmlSerializer handles a DataSet through its IXmlSerializable implementation. The data
		// goes out as a string and is read back into a new dsByLaw.
		XmlSerializer serializer = new XmlSerializer(typeof(dsByLaw));
		StringWriter writer = new StringWriter();
		serializer.Serialize(writer, Filled());
		AssertSameRows((dsByLaw)serializer.Deserialize(new StringReader(writer.ToString())));
	}

	[Fact]
	public void BinaryFormatterRoundTripGivesTheSameTypedRows()
	{
		MemoryStream stream = new MemoryStream();
		BinaryFormatter formatter = new BinaryFormatter();
		// Deserialization must rebuild the typed subclass with its typed tables, otherwise the
		// cast or AssertSameRows's IsType checks fail.
		formatter.Serialize(stream, Filled());
		stream.Position = 0;
		AssertSameRows((dsByLaw)formatter.Deserialize(stream));
	}
}
