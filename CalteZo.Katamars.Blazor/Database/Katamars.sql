-- Sample rows for Katamars.db, standing in for the real database (see README). Day rows are keyed by week/day or Coptic month/day, so they serve every year.
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (1, 51, 1, 1, 1, 3, 'أع 1: 1-3');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (2, 66, 1, 1, 1, 3, '1يو 1: 1-3');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (3, 52, 1, 1, 1, 3, 'رو 1: 1-3');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (4, 47, 2, 1, 2, 3, 'مت 2: 1-3');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (5, 50, 1, 1, 1, 5, 'يو 1: 1-5');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (6, 47, 1, 1, 1, 2, 'مت 1: 1-2');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (7, 1, 1, 1, 1, 5, 'تك 1: 1-5');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (8, 50, 1, 1, 1, 3, 'يو 1: 1-3');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (9, 1, 2, 1, 2, 3, 'تك 2: 1-3');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (10, 1, 1, 4, 2, 2, 'تك 1: 4-2: 2');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (10731, 47, 1, 1, 1, 2, 'مت 1: 1-2');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (10732, 50, 1, 4, 1, 5, 'يو 1: 4-5');
INSERT INTO "Readings" (Id, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (10733, 47, 2, 1, 2, 2, 'مت 2: 1-2');

INSERT INTO "PsalmReadings" (Id, ChapterNo1, Verses1, ChapterNo2, Verses2, ChapterNo3, Verses3) VALUES (1, 1, '1,2', 0, NULL, 0, NULL);
INSERT INTO "PsalmReadings" (Id, ChapterNo1, Verses1, ChapterNo2, Verses2, ChapterNo3, Verses3) VALUES (2, 2, '1,2', 1, '3', 0, NULL);
INSERT INTO "PsalmReadings" (Id, ChapterNo1, Verses1, ChapterNo2, Verses2, ChapterNo3, Verses3) VALUES (3, 2, '3,4', 0, NULL, 0, NULL);

INSERT INTO "YearReadings" (Id, Month, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, VesporPsalm, VesporGospel, LitergyPsalm, LitergyGospel, DaySign) VALUES (1, 4, 29, 1, 2, 3, 1, 6, 2, 5, 3, 4, 7);
INSERT INTO "YearReadings" (Id, Month, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, VesporPsalm, VesporGospel, LitergyPsalm, LitergyGospel, DaySign) VALUES (2, 4, 5, 1, 2, 3, 1, 8, 2, 5, 3, 6, 9);

INSERT INTO "SundayReadings" (Id, Month, SundayNo, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, VesporPsalm, VesporGospel, LitergyPsalm, LitergyGospel) VALUES (1, 1, 1, 1, 2, 3, 1, 5, 2, 8, 3, 6);
INSERT INTO "SundayReadings" (Id, Month, SundayNo, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, VesporPsalm, VesporGospel, LitergyPsalm, LitergyGospel) VALUES (2, 13, 1, 1, 2, 3, 1, NULL, NULL, NULL, 2, 8);

INSERT INTO "HolyFastReadings" (Id, Week, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, NightPsalm, NightGospel, LitergyPsalm, LitergyGospel, AudioFilePath) VALUES (1, 1, 1, 1, 2, 3, 1, 6, 2, 8, 3, 5, 'BigLent/BigLent-1-Mon.mp3');
INSERT INTO "HolyFastReadings" (Id, Week, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, NightPsalm, NightGospel, LitergyPsalm, LitergyGospel, AudioFilePath) VALUES (2, 7, 7, 1, 2, 3, 2, 5, 3, 8, 1, 4, 'BigLent/BigLent-7-Sun.mp3');

INSERT INTO "HolyFastProphecies" (Id, HolyFastReadingId, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (1, 1, 1, 1, 1, 1, 3, 'تك 1: 1-3');
INSERT INTO "HolyFastProphecies" (Id, HolyFastReadingId, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (2, 1, 1, 1, 4, 2, 1, 'تك 1: 4-2: 1');
INSERT INTO "HolyFastProphecies" (Id, HolyFastReadingId, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (3, 2, 1, 2, 1, 2, 3, 'تك 2: 1-3');

INSERT INTO "HolyFiftyReadings" (Id, Week, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, VesporPsalm, VesporGospel, LitergyPsalm, LitergyGospel) VALUES (1, 1, 1, 1, 2, 3, 1, 5, 2, 8, 3, 4);
INSERT INTO "HolyFiftyReadings" (Id, Week, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, VesporPsalm, VesporGospel, LitergyPsalm, LitergyGospel) VALUES (2, 8, 1, 1, 2, 3, 2, 8, NULL, NULL, 3, 5);

INSERT INTO "JonahReadings" (Id, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, LitergyPsalm, LitergyGospel) VALUES (1, 1, 1, 2, 3, 1, 6, 2, 8);
INSERT INTO "JonahReadings" (Id, Day, LitergyApraksees, LitergyKathilycon, LitergyPolis, MorningPsalm, MorningGospel, LitergyPsalm, LitergyGospel) VALUES (2, 4, 1, 2, 3, NULL, NULL, 3, 5);

INSERT INTO "HolyWeekReadings" (Id, Day, PsalmChapterNo1, PsalmVerses1, PsalmChapterNo2, PsalmVerses2, PsalmChapterNo3, PsalmVerses3, PsalmRefText, ArabicPsalm, CopticPsalm, Readings) VALUES (1, 0, 2, '1,2', NULL, NULL, NULL, NULL, 'مز 2: 1، 2', 'لماذا ارتجت الأمم وتفكر الشعوب في الباطل. هلليلويا.', 'Ethbe oo aw ershthortr enje ni ethnos. Allilouia.', 5);
INSERT INTO "HolyWeekReadings" (Id, Day, PsalmChapterNo1, PsalmVerses1, PsalmChapterNo2, PsalmVerses2, PsalmChapterNo3, PsalmVerses3, PsalmRefText, ArabicPsalm, CopticPsalm, Readings) VALUES (2, 1, 1, '1,2', 2, '3', NULL, NULL, 'مز 1: 1، 2؛ 2: 3', 'طوبى للرجل الذي لم يسلك في مشورة الأشرار. هلليلويا.', 'Oo-oaiatf empirome ete empef-moshi. Allilouia.', 8);
INSERT INTO "HolyWeekReadings" (Id, Day, PsalmChapterNo1, PsalmVerses1, PsalmChapterNo2, PsalmVerses2, PsalmChapterNo3, PsalmVerses3, PsalmRefText, ArabicPsalm, CopticPsalm, Readings) VALUES (3, 1, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);

INSERT INTO "HolyWeekReadingDetails" (Id, HolyWeekReadingId, Langauge, Title, SubTitle, Description) VALUES (1, 1, 'AR', 'الساعة الأولى من ليلة الاثنين', '', 'تقرأ النبوات ثم المزمور والإنجيل.
ثم الطرح.');
INSERT INTO "HolyWeekReadingDetails" (Id, HolyWeekReadingId, Langauge, Title, SubTitle, Description) VALUES (2, 1, 'english', 'First hour of Monday eve', '', 'The prophecies are read, then the psalm and the gospel.');
INSERT INTO "HolyWeekReadingDetails" (Id, HolyWeekReadingId, Langauge, Title, SubTitle, Description) VALUES (3, 2, 'AR', 'الساعة الثالثة من يوم الاثنين', '', 'يقرأ المزمور والإنجيل.');
INSERT INTO "HolyWeekReadingDetails" (Id, HolyWeekReadingId, Langauge, Title, SubTitle, Description) VALUES (4, 2, 'english', 'Third hour of Monday', '', 'The psalm and the gospel are read.');
INSERT INTO "HolyWeekReadingDetails" (Id, HolyWeekReadingId, Langauge, Title, SubTitle, Description) VALUES (5, 3, 'AR', '', 'الطرح', 'طرح الساعة الثالثة:
يسوع المسيح يطرد الباعة من الهيكل.');
INSERT INTO "HolyWeekReadingDetails" (Id, HolyWeekReadingId, Langauge, Title, SubTitle, Description) VALUES (6, 3, 'english', '', 'Homily', 'The homily of the third hour.');

INSERT INTO "Pentecost" (Id, Info, Rite, Wroship1Gospel, Wroship1Psalm, Wroship1Prophecy, Wroship1Polis, Wroship2Gospel, Wroship2Psalm, Wroship2Prophecy, Wroship2Polis, Wroship3Gospel, Wroship3Psalm, Wroship3Prophecy, Wroship3Polis) VALUES (1, 'تصلى صلاة السجدة في الساعة التاسعة من يوم عيد العنصرة.', 'يصلي الكاهن ثلاث صلوات وهو ساجد.', 5, 1, 7, 3, 8, 2, 9, 3, 6, 3, 7, 3);

INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (1, 1, 'Year', 'AR', 'عيد الميلاد المجيد', 'تذكار ميلاد ربنا يسوع المسيح بالجسد.', ' وتصلى رفاع بخور باكر.', NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (2, 1, 'Year', 'english', 'The Nativity feast', 'Commemoration of the birth of our Lord.', ' The morning incense is raised.', NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (3, 2, 'Year', 'AR', 'الخامس من كيهك', 'تذكار استشهاد القديس بطرس خاتم الشهداء.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (4, 2, 'Year', 'english', 'The fifth of Kiahk', 'Commemoration of Saint Peter, the seal of the martyrs.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (5, 1, 'Sunday', 'AR', 'الأحد الأول من شهر توت', 'أحد بدء السنة القبطية.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (6, 1, 'Sunday', 'english', 'The first Sunday of Tout', 'The first Sunday of the Coptic year.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (7, 2, 'Sunday', 'AR', 'أحد أيام النسيء', 'قراءات أيام النسيء.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (8, 2, 'Sunday', 'english', 'The Sunday of the little month', 'The readings of the little month.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (9, 1, 'Fast', 'AR', 'الاثنين من الأسبوع الأول من الصوم الكبير', 'يبدأ الصوم الكبير.', NULL, 'يسوع يدعونا إلى الصوم في الخفاء.
وأبوك الذي يرى في الخفاء يجازيك علانية.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (10, 1, 'Fast', 'english', 'Monday of the first week of Great Lent', 'Great Lent begins.', NULL, 'Jesus calls us to fast in secret.
And your Father who sees in secret will reward you.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (11, 2, 'Fast', 'AR', 'أحد الشعانين', 'دخول المسيح إلى أورشليم.', NULL, 'يسوع يدخل أورشليم ملكا وديعا.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (12, 2, 'Fast', 'english', 'Palm Sunday', 'The entry of Christ into Jerusalem.', NULL, 'Jesus enters Jerusalem as a meek king.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (13, 1, 'Fifty', 'AR', 'عيد القيامة المجيد', 'أول أيام الخماسين المقدسة.', NULL, 'المسيح قام من الأموات.
بالحقيقة قام.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (14, 1, 'Fifty', 'english', 'The feast of the Resurrection', 'The first of the holy fifty days.', NULL, 'Christ is risen from the dead.
Truly he is risen.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (15, 2, 'Fifty', 'AR', 'عيد العنصرة', 'حلول الروح القدس على التلاميذ.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (16, 2, 'Fifty', 'english', 'Pentecost', 'The descent of the Holy Spirit upon the disciples.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (17, 1, 'Jonah', 'AR', 'صوم يونان', 'اليوم الأول من صوم نينوى.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (18, 1, 'Jonah', 'english', 'The fast of Jonah', 'The first day of the fast of Nineveh.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (19, 2, 'Jonah', 'AR', 'فصح يونان', 'فصح يونان النبي.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (20, 2, 'Jonah', 'english', 'The feast of Jonah', 'The feast of Jonah the prophet.', NULL, NULL);
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (21, 1, 'HolyWeek', 'AR', 'أحد الشعانين', NULL, NULL, 'يسوع يدخل أورشليم.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (22, 1, 'HolyWeek', 'english', 'Palm Sunday', NULL, NULL, 'Jesus enters Jerusalem.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (23, 2, 'HolyWeek', 'AR', 'يوم الاثنين من البصخة المقدسة', NULL, NULL, 'يسوع يطهر الهيكل ويلعن شجرة التين.');
INSERT INTO "ReadingInfo" (Id, ReadingId, Type, Language, Title, Info, MoreInfo, MeetingWithJesus) VALUES (24, 2, 'HolyWeek', 'english', 'Monday of Holy Week', NULL, NULL, 'Jesus cleanses the temple and curses the fig tree.');

INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (1, 'PrxisHeader', 'AR', 'الإبركسيس فصل من أعمال آبائنا الرسل الأطهار');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (2, 'PrxisHeader', 'english', 'The Praxis, from the Acts of our fathers the apostles');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (3, 'PrxisFooter', 'AR', 'لم تزل كلمة الرب تنمو وتكثر.');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (4, 'PrxisFooter', 'english', 'The word of the Lord grew and multiplied.');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (5, 'CatholicEpisleHeader', 'AR', 'الكاثوليكون من {0}');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (6, 'CatholicEpisleHeader', 'english', 'The Catholic Epistle from {0}');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (7, 'CatholicEpisleFooter', 'AR', 'لا تحبوا العالم ولا الأشياء التي في العالم.');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (8, 'CatholicEpisleFooter', 'english', 'Love not the world, neither the things that are in the world.');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (9, 'PaulineHeader', 'AR', 'البولس فصل من {0}');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (10, 'PaulineHeader', 'english', 'The Pauline Epistle from {0}');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (11, 'PaulineFooter', 'AR', 'نعمة الله الآب فلتحل على أرواحنا.');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (12, 'PaulineFooter', 'english', 'The grace of God the Father be with us.');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (13, 'PsalmHeader', 'AR', 'من مزامير أبينا داود النبي');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (14, 'PsalmHeader', 'english', 'From the Psalms of our father David the prophet');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (15, 'PsalmFooter', 'AR', 'هلليلويا');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (16, 'PsalmFooter', 'english', 'Alleluia');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (17, 'GospelHeader', 'AR', 'فصل من الإنجيل المقدس');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (18, 'GospelHeader', 'english', 'A reading from the holy Gospel');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (19, 'GospelFooter', 'AR', 'والمجد لله دائما');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (20, 'GospelFooter', 'english', 'Glory be to God forever');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (21, 'HolyFiftySynxariumMessage', 'AR', 'لا يقرأ السنكسار في أيام الخماسين المقدسة');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (22, 'HolyFiftySynxariumMessage', 'english', 'The Synaxarium is not read during the holy fifty days');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (23, 'JonahFastingDay', 'AR', 'صوم يونان، اليوم {0}');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (24, 'JonahFastingDay', 'english', 'The fast of Jonah, day {0}');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (25, 'JonahFeast', 'AR', 'فصح يونان');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (26, 'JonahFeast', 'english', 'The feast of Jonah');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (27, 'MansiSunday', 'AR', 'أحد أيام النسيء');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (28, 'MansiSunday', 'english', 'The Sunday of the little month');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (29, 'PalmSundayGeneralFuneral', 'AR', 'التجنيز العام');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (30, 'PalmSundayGeneralFuneral', 'english', 'The general funeral');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (31, 'Ps', 'AR', 'مز');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (32, 'Ps', 'english', 'Ps');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (33, 'JonahFast', 'AR', 'صوم يونان');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (34, 'JonahFast', 'english', 'The fast of Jonah');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (35, 'GreatLent', 'AR', 'بدء الصوم الكبير');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (36, 'GreatLent', 'english', 'The beginning of Great Lent');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (37, 'PalmSunday', 'AR', 'أحد الشعانين');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (38, 'PalmSunday', 'english', 'Palm Sunday');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (39, 'Resurrection', 'AR', 'عيد القيامة المجيد');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (40, 'Resurrection', 'english', 'The feast of the Resurrection');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (41, 'Pentecost', 'AR', 'عيد العنصرة');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (42, 'Pentecost', 'english', 'Pentecost');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (43, 'Genesis', 'AR', 'سفر التكوين');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (44, 'Genesis', 'english', 'Genesis');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (45, 'Gen', 'AR', 'تك');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (46, 'Gen', 'english', 'Gen');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (47, 'Psalms', 'AR', 'سفر المزامير');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (48, 'Psalms', 'english', 'Psalms');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (49, 'Ps', 'AR', 'مز');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (50, 'Ps', 'english', 'Ps');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (51, 'Matthew', 'AR', 'إنجيل متى');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (52, 'Matthew', 'english', 'Matthew');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (53, 'Mt', 'AR', 'مت');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (54, 'Mt', 'english', 'Mt');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (55, 'John', 'AR', 'إنجيل يوحنا');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (56, 'John', 'english', 'John');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (57, 'Jn', 'AR', 'يو');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (58, 'Jn', 'english', 'Jn');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (59, 'Acts', 'AR', 'سفر أعمال الرسل');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (60, 'Acts', 'english', 'Acts');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (61, 'Act', 'AR', 'أع');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (62, 'Act', 'english', 'Act');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (63, 'Romans', 'AR', 'رسالة بولس الرسول إلى أهل رومية');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (64, 'Romans', 'english', 'Romans');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (65, 'Rom', 'AR', 'رو');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (66, 'Rom', 'english', 'Rom');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (67, '1 John', 'AR', 'رسالة يوحنا الرسول الأولى');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (68, '1 John', 'english', '1 John');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (69, '1Jn', 'AR', '1يو');
INSERT INTO "Resources" (Id, Key, Language, Value) VALUES (70, '1Jn', 'english', '1Jn');

INSERT INTO "Synaxariums" (Id, Month, Day, Title, Description) VALUES (1, 4, 29, 'عيد الميلاد المجيد', 'في مثل هذا اليوم ولد ربنا يسوع المسيح في بيت لحم اليهودية.');
INSERT INTO "Synaxariums" (Id, Month, Day, Title, Description) VALUES (2, 4, 29, 'تذكار الأطفال الذين قتلهم هيرودس', 'في مثل هذا اليوم نعيد بتذكار أطفال بيت لحم.');
INSERT INTO "Synaxariums" (Id, Month, Day, Title, Description) VALUES (3, 4, 5, 'استشهاد القديس بطرس خاتم الشهداء', 'في مثل هذا اليوم استشهد القديس بطرس بابا الإسكندرية السابع عشر.');
INSERT INTO "Synaxariums" (Id, Month, Day, Title, Description) VALUES (4, 1, 1, 'عيد النيروز', 'في مثل هذا اليوم تبدأ السنة القبطية، سنة الشهداء.');

INSERT INTO "Rites" (Id, Month, Day) VALUES (1, 4, 29);
INSERT INTO "Rites" (Id, Month, Day) VALUES (2, 0, 0);

INSERT INTO "RiteDetails" (Id, RiteId, Language, Title, Description) VALUES (1, 1, 'Arabic', 'طقس عيد الميلاد', 'تصلى الألحان بالطقس الفرايحي.
ويقال لحن أبؤرو.');
INSERT INTO "RiteDetails" (Id, RiteId, Language, Title, Description) VALUES (2, 2, 'Arabic', 'صلاة باكر', 'صلاة الساعة الأولى من الأجبية.');
INSERT INTO "RiteDetails" (Id, RiteId, Language, Title, Description) VALUES (3, 1, 'English', 'The Nativity rite', 'The hymns are sung in the joyful tune.');
INSERT INTO "RiteDetails" (Id, RiteId, Language, Title, Description) VALUES (4, 2, 'English', 'Prime', 'The prayer of the first hour of the Agpeya.');

INSERT INTO "RiteHymns" (Id, RiteId, Title, FileName, Description) VALUES (1, 1, 'Tenoweh', 'Rites/Nativity/Tenoweh.mp3', 'تين أوإه إنسوك.
نتبعك بكل قلوبنا.');
INSERT INTO "RiteHymns" (Id, RiteId, Title, FileName, Description) VALUES (2, 1, 'Epouro', 'Rites/Nativity/Epouro.mp3', 'أبؤرو إنتى تي هيريني.
يا ملك السلام.');
INSERT INTO "RiteHymns" (Id, RiteId, Title, FileName, Description) VALUES (3, 2, 'Prime', 'Rites/Agpya/Prime.mp3', 'هلم نسجد.
هلم نسأل المسيح إلهنا.');

INSERT INTO "RiteHymnDetails" (Id, RiteHymnId, Language, Title) VALUES (1, 1, 'Arabic', 'لحن تين أوإه إنسوك');
INSERT INTO "RiteHymnDetails" (Id, RiteHymnId, Language, Title) VALUES (2, 1, 'English', 'Tenoweh Ensok');
INSERT INTO "RiteHymnDetails" (Id, RiteHymnId, Language, Title) VALUES (3, 2, 'Arabic', 'لحن أبؤرو');
INSERT INTO "RiteHymnDetails" (Id, RiteHymnId, Language, Title) VALUES (4, 2, 'English', 'Epouro');
INSERT INTO "RiteHymnDetails" (Id, RiteHymnId, Language, Title) VALUES (5, 3, 'Arabic', 'مقدمة صلاة باكر');
INSERT INTO "RiteHymnDetails" (Id, RiteHymnId, Language, Title) VALUES (6, 3, 'English', 'Introduction of Prime');
