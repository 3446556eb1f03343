/*
 * Builds the Jonah-period set of readings for one day in a requested language: it loads that day's
 * row of reading ids, resolves each id to verse text, and attaches localized headers, footers, a
 * title, extra info and an audio path. Ordinary readings take two steps: the id is looked up in
 * the Katamars database, and the book's English name and symbol are read from the Bible database
 * and used as resource keys for localization. The verse range is then fetched from the Bible table
 * using the text column for the language. Psalm readings are built verse by verse from
 * comma-separated verse lists. Each method opens and disposes its own database context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalteZo.Katamars.Shared;

namespace CalteZo.Katamars.Service;

public partial class KatamarsService
{
	/// <summary>
	/// Returns readings for Jonah day number day, whose row is matched on Day; copticDate is not
	/// read here. With no matching row, only AudioFilePath is set on the returned object.
	/// </summary>
	private async Task<KatamarsReadings> GetJonahReadingsByLanguageAsync(int day, CopticDate copticDate, string language)
	{
		using KatamarsDbContext katamarsContext = new();
		var katamarsReadingData = katamarsContext.JonahReadings.Where(r => r.Day == day).FirstOrDefault();
		KatamarsReadings? readings = new();
		if (katamarsReadingData != null)
		{
			// GetReadingsByLanguageAsync returns an empty KatamarsReading rather than null when
			// the id has no row, so setting Header and Footer straight after each call cannot hit
			// a null.
			readings.Praxis = await GetReadingsByLanguageAsync(katamarsReadingData.LitergyApraksees, language);
			readings.Praxis.Header = await GetResourceAsync("PrxisHeader", language);
			readings.Praxis.Footer = await GetResourceAsync("PrxisFooter", language);

			readings.CatholicEpisle = await GetReadingsByLanguageAsync(katamarsReadingData.LitergyKathilycon, language);
			// The header resource is a format string that takes the localized book name, which the
			// int overload copies onto the result.
			readings.CatholicEpisle.Header = Format(await GetResourceAsync("CatholicEpisleHeader", language), readings.CatholicEpisle.BookName);
			readings.CatholicEpisle.Footer = await GetResourceAsync("CatholicEpisleFooter", language);

			readings.Pauline = await GetReadingsByLanguageAsync(katamarsReadingData.LitergyPolis, language);
			readings.Pauline.Header = Format(await GetResourceAsync("PaulineHeader", language), readings.Pauline.BookName);
			readings.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);

			// The morning psalm and morning gospel are filled together, and only when both ids are
			// present; if either is missing, both slots stay as the new KatamarsReadings left
			// them.
			if (katamarsReadingData.MorningPsalm.HasValue && katamarsReadingData.MorningGospel.HasValue)
			{
				readings.MorningPsalm = await GetPsalmReadingsByLanguageAsync((int)katamarsReadingData.MorningPsalm, language);
				readings.MorningPsalm.Header = await GetResourceAsync("PsalmHeader", language);
				readings.MorningPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
				readings.Morning = await GetReadingsByLanguageAsync((int)katamarsReadingData.MorningGospel, language);
				readings.Morning.Header = await GetResourceAsync("GospelHeader", language);
				readings.Morning.Footer = await GetResourceAsync("GospelFooter", language);
			}

			readings.GospelPsalm = await GetPsalmReadingsByLanguageAsync(katamarsReadingData.LitergyPsalm, language);
			readings.GospelPsalm.Header = await GetResourceAsync("PsalmHeader", language);
			readings.GospelPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

			var gospel = await GetReadingsByLanguageAsync(katamarsReadingData.LitergyGospel, language);
			gospel.Header = await GetResourceAsync("GospelHeader", language);
			gospel.Footer = await GetResourceAsync("GospelFooter", language);
			// Gospel is a list, and this day type always puts exactly one reading in it.
			readings.Gospel = new List<KatamarsReading> { gospel };

			var readingInfo = await GetReadingInfoAsync(katamarsReadingData.Id, "Jonah", language);
			// Info is appended to rather than assigned, so any text already in the new object is
			// kept.
			readings.Info += readingInfo.Info;

			// Days 1 to 3 (and any lower number) get the fasting-day title with the day number
			// filled in, for example day 2 gives the JonahFastingDay text formatted with "2". Day
			// 4 and above get the feast title.
			if (day < 4)
			{
				readings.Title = Format(await GetResourceAsync("JonahFastingDay", language), day.ToString());
			}
			else
			{
				readings.Title = await GetResourceAsync("JonahFeast", language);
			}
		}
		// Set outside the row check, so even a day with no data points at /Jonah/{day}.mp3, for
		// example /Jonah/3.mp3.
		readings.AudioFilePath = $"/Jonah/{day}.mp3";
		return readings;
	}
	/// <summary>
	/// Loads the Readings row for readingId and localizes its book. The English book name and
	/// symbol from the Bible Books table serve as resource keys for the language. The verse lookup
	/// is then delegated to the Reading overload.
	/// </summary>
	private async Task<KatamarsReading> GetReadingsByLanguageAsync(int readingId, string language)
	{
		Reading? reading;
		using (KatamarsDbContext readingContext = new())
		{
			reading = readingContext.Readings.Where(r => r.Id == readingId).FirstOrDefault();
		}
		if (reading != null)
		{
			using (BibleDbContext context = new BibleDbContext())
			{
				// Symbol and name are read with two separate queries on the same BookId; a missing
				// book leaves both null before they are used as resource keys.
				reading.BookSymbolEN = context.Books.Where(b => b.BookId == reading.BookId).Select(b => b.BookSymbolEN).FirstOrDefault();
				reading.BookNameEN = context.Books.Where(b => b.BookId == reading.BookId).Select(b => b.BookNameEN).FirstOrDefault();
				reading.BookName = await GetResourceAsync(reading.BookNameEN, language);
				reading.BookSymbole =  await GetResourceAsync(reading.BookSymbolEN, language);
			}
			var output = await GetReadingsByLanguageAsync(reading, language);
			// The Reading overload does not set BookName, so it is copied here; callers format
			// headers with it.
			output.BookName = reading.BookName;
			return output;
		}
		return new KatamarsReading();
	}
	/// <summary>
	/// Selects the verses of one reading in the text column matching language and builds its
	/// printable reference. Enum.TryParse here is case-sensitive, so language must match a
	/// FontSections member name exactly.
	/// </summary>
	private async Task<KatamarsReading> GetReadingsByLanguageAsync(Reading reading, string language)
	{
		int firstChapterToVerseNo;
		int lastChapterFromVerseNo;
		KatamarsReading output = new KatamarsReading();
		string symbolName;
		using (BibleDbContext context = new BibleDbContext())
		{
			// These two values let one filter cover both single- and multi-chapter ranges. In the
			// first chapter, firstChapterToVerseNo of 0 removes the upper bound; in the last
			// chapter, lastChapterFromVerseNo of 1 starts at its first verse. For 3:5-5:4 this
			// keeps chapter 3 from verse 5 onward, all of chapter 4, and chapter 5 verses 1-4. For
			// 3:5-3:10 both clauses reduce to chapter 3 verses 5-10.
			firstChapterToVerseNo = (reading.FromChapterNo == reading.ToChapterNo) ? reading.ToVerseNo : 0;
			lastChapterFromVerseNo = (reading.FromChapterNo == reading.ToChapterNo) ? reading.FromVerseNo : 1;
			FontSections fontSections;
			// If parsing fails, fontSections keeps the enum's default value. When that value
			// matches no case, Verses is left as the new KatamarsReading set it.
			_ = Enum.TryParse(language, out fontSections);
			switch (fontSections)
			{
				case FontSections.french:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.French
							 }).ToList();
					break;
				case FontSections.english:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.ArabicVaditSmith
							 }).ToList();
					break;
				case FontSections.coptic:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.Coptic
							 }).ToList();
					break;
				case FontSections.german:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.German
							 }).ToList();
					break;
				case FontSections.italian:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.Italian
							 }).ToList();
					break;
				case FontSections.kjv:
					output.Verses = context.Bible
									 .Where(b => b.BookId == reading.BookId &&
									  (
											(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
										 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
										 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
									  )
									)
									.Select(b => new Verse
									{
										No = b.VerseNo,
										Text = b.KJV
									}).ToList();
					break;
				case FontSections.newKjv:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.NewKJV
							 }).ToList();
					break;
				case FontSections.greek:
					output.Verses = context.Bible
							 .Where(b => b.BookId == reading.BookId &&
							  (
									(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
								 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
								 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
							  )
							 )
							 .Select(b => new Verse
							 {
								 No = b.VerseNo,
								 Text = b.Greek
							 }).ToList();
					break;

				case FontSections.hebrew:
					output.Verses = context.Bible
									 .Where(b => b.BookId == reading.BookId &&
									  (
											(b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo && (firstChapterToVerseNo == 0 || b.VerseNo <= reading.ToVerseNo)) ||
										 (b.ChapterNo == reading.ToChapterNo && b.VerseNo >= lastChapterFromVerseNo && b.VerseNo <= reading.ToVerseNo) ||
										 (b.ChapterNo > reading.FromChapterNo && b.ChapterNo < reading.ToChapterNo)
									  )
									)
									.Select(b => new Verse
									{
										No = b.VerseNo,
										Text = b.Hebrew
									}).ToList();
					break;

			}
		}
		// The symbol is looked up again from BookSymbolEN rather than read from BookSymbole, so
		// this overload also works for a Reading whose localized fields were never filled.
		symbolName = await GetResourceAsync(reading.BookSymbolEN, language);
		// For a symbol "Jn", a single-chapter reading gives "Jn 3: 5-10" and a multi-chapter one
		// gives "Jn 3: 5-5:4".
		if (reading.FromChapterNo == reading.ToChapterNo)
		{
			output.Reference = $"{symbolName} {reading.FromChapterNo}: {reading.FromVerseNo}-{reading.ToVerseNo}";
		}
		else
		{
			output.Reference = $"{symbolName} {reading.FromChapterNo}: {reading.FromVerseNo}-{reading.ToChapterNo}:{reading.ToVerseNo}";
		}
		return output;
	}

	/// <summary>
	/// Builds a psalm reading from up to three chapter slots, each holding a chapter number and a
	/// comma-separated verse list. Verses are fetched one at a time, in slot order and then list
	/// order.
	/// </summary>
	private async Task<KatamarsReading> GetPsalmReadingsByLanguageAsync(int readingId, string language)
	{
		KatamarsReading output = new KatamarsReading();
		output.Verses = new List<Verse>();
		using KatamarsDbContext katamarsContext = new();
		// A missing row becomes a blank PsalmReading, so the checks below run on its default
		// values instead of on null.
		var readings = katamarsContext.PsalmReadings.Where(r => r.Id == readingId).FirstOrDefault() ?? new PsalmReading();
		// A chapter number of 0 or an empty verse list skips that slot; a missing row gives an
		// empty reading.
		if (readings.ChapterNo1 > 0 && !string.IsNullOrEmpty(readings.Verses1))
		{
			var verses1 = readings.Verses1.Split(',').ToList();
			foreach (var item in verses1)
			{
				// A piece that does not parse as an integer yields 0, and verse 0 of that chapter
				// is still requested and added.
				_ = int.TryParse(item, out int v);
				output.Verses.Add(await GetPsalmVerseByLanguageAsync(readings.ChapterNo1, v, language));
			}
		}
		if (readings.ChapterNo2 > 0 && !string.IsNullOrEmpty(readings.Verses2))
		{
			var verses2 = readings.Verses2.Split(',').ToList();
			foreach (var item in verses2)
			{
				_ = int.TryParse(item, out int v);
				output.Verses.Add(await GetPsalmVerseByLanguageAsync(readings.ChapterNo2, v, language));
			}
		}
		if (readings.ChapterNo3 > 0 && !string.IsNullOrEmpty(readings.Verses3))
		{
			var verses3 = readings.Verses3.Split(',').ToList();
			foreach (var item in verses3)
			{
				_ = int.TryParse(item, out int v);
				output.Verses.Add(await GetPsalmVerseByLanguageAsync(readings.ChapterNo3, v, language));
			}
		}
		// The reference echoes the stored verse lists as written. Chapters 1 "1,2" and 4 "5" give
		// "Ps 1: 1,2, 4: 5", with the localized Ps prefix.
		var ps = await GetResourceAsync("Ps", language);
		if (readings.ChapterNo1 > 0)
		{
			output.Reference = $"{ps} {readings.ChapterNo1}: {readings.Verses1}";
		}
		// Unlike the verse loop, the reference checks only the chapter number, so a slot with a
		// chapter but an empty list still adds ", n: " to it.
		if (readings.ChapterNo2 > 0)
		{
			output.Reference = $"{output.Reference}, {readings.ChapterNo2}: {readings.Verses2}";
		}
		if (readings.ChapterNo3 > 0)
		{
			output.Reference = $"{output.Reference}, {readings.ChapterNo3}: {readings.Verses3}";
		}
		return output;
	}
}
