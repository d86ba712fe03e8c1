/*
 * Turns report data into CSV bytes in UTF-8: one header line, then one line for each non-null row,
 * joined by a separator from the string table. Person and state columns are always written.
 * Subline and time columns appear only when their header titles are non-empty. Every field goes
 * through EscapeField. If the data, header, columns, states or row list is null, no lines are
 * built at all.
 */
using Net2WebAttendance.DAOs;
using System.Collections.Generic;
using System.Text;
using AlarmControl;
using App.Resources;

namespace App.Visitors
{
	public class CsvReportWriter : IBytesSource
	{
		private ReportData reportData;

		public CsvReportWriter(ReportData data)
		{
			reportData = data;
		}

		public byte[] GetBytes()
		{
			List<string> fields = new List<string>();
			List<string> lines = new List<string>();
			string csv;
			if (reportData != null && reportData.header != null && reportData.header.columns != null && reportData.header.states != null && reportData.data != null)
			{
				string presentText = !string.IsNullOrWhiteSpace(reportData.header.states.present) ? reportData.header.states.present : StringTable.Resource408();
				string absentText = !string.IsNullOrWhiteSpace(reportData.header.states.absent) ? reportData.header.states.absent : StringTable.Resource407();
				bool showSubline = !string.IsNullOrEmpty(reportData.header.columns.Subline);
				bool showTime = !string.IsNullOrEmpty(reportData.header.columns.Time);
				string subline = reportData.header.subline;
				// In this subline mode the subline already holds the row's time stamp (see the
				// last branch below), so a separate time column would repeat it.
				if (showSubline && subline == StringTable.Resource562())
				{
					showTime = false;
				}
				// The person and state headers are written even when blank, since every row
				// writes their values.
				fields.Add(EscapeField(reportData.header.columns.Person));
				if (showSubline)
				{
					fields.Add(EscapeField(reportData.header.columns.Subline));
				}
				fields.Add(EscapeField(reportData.header.columns.State));
				if (showTime)
				{
					fields.Add(EscapeField(reportData.header.columns.Time));
				}
				lines.Add(string.Join(StringTable.Resource532(), fields));
				// Null rows are skipped without writing a line, so there can be fewer data lines
				// than rows.
				foreach (ReportDataData item in reportData.data)
				{
					fields.Clear();
					if (item != null)
					{
						fields.Add(EscapeField((item.name != null) ? item.name : StringTable.Resource10()));
						if (showSubline)
						{
							string sublineValue = null;
							// Picks the row field that matches the subline mode. A mode matching
							// none of the five leaves the value null, and it is written as the
							// same fallback text as a missing name.
							if (!(subline == StringTable.Resource563()))
							{
								if (!(subline == StringTable.Resource564()))
								{
									if (!(subline == StringTable.Resource565()))
									{
										if (!(subline == StringTable.Resource566()))
										{
											if (subline == StringTable.Resource562())
											{
												sublineValue = item.timeStamp;
											}
										}
										else
										{
											sublineValue = item.buildingName;
										}
									}
									else
									{
										sublineValue = item.department;
									}
								}
								else
								{
									sublineValue = item.area;
								}
							}
							else
							{
								sublineValue = item.extraField;
							}
							fields.Add(EscapeField((sublineValue != null) ? sublineValue : StringTable.Resource10()));
						}
						fields.Add(EscapeField(item.present ? presentText : absentText));
						if (showTime)
						{
							fields.Add(EscapeField((item.timeStamp != null) ? item.timeStamp : StringTable.Resource10()));
						}
						lines.Add(string.Join(StringTable.Resource532(), fields));
					}
				}
			}
			// The join puts separators only between lines, so there is no trailing one. With no
			// lines the result is an empty byte array, and Encoding.UTF8.GetBytes adds no
			// byte-order mark.
			csv = string.Join(StringTable.Resource40(), lines);
			return Encoding.UTF8.GetBytes(csv);
		}

		private string EscapeField(string field)
		{
			// Null or empty fields are swapped for the fallback text first, so Replace and the
			// format string never see null.
			if (string.IsNullOrEmpty(field))
			{
				field = StringTable.Resource10();
			}
			return string.Format(StringTable.Resource567(), field.Replace(StringTable.Resource568(), StringTable.Resource569()));
		}
	}
}
