-- Sample rows for Studies.db, standing in for the real database (see README).
INSERT INTO "SermonCategories" (Id, Category) VALUES (1, 'الإيمان');
INSERT INTO "SermonCategories" (Id, Category) VALUES (2, 'الصلاة');

INSERT INTO "Sermons" (Id, CategoryId, Title, Text) VALUES (1, 1, 'الإيمان بالخالق', 'نؤمن بإله واحد خالق السماء والأرض.
ما يرى وما لا يرى.');
INSERT INTO "Sermons" (Id, CategoryId, Title, Text) VALUES (2, 1, 'الكلمة المتجسد', 'الكلمة صار جسدا وحل بيننا.');
INSERT INTO "Sermons" (Id, CategoryId, Title, Text) VALUES (3, 2, 'صلاة باكر', 'نقدم باكورة يومنا لله.');

INSERT INTO "SermonReferences" (Id, SermonId, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (1, 1, 1, 1, 1, 1, 3, 'تك 1: 1-3');
INSERT INTO "SermonReferences" (Id, SermonId, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (2, 2, 50, 1, 1, 1, 3, 'يو 1: 1-3');
INSERT INTO "SermonReferences" (Id, SermonId, BookId, FromChapterNo, FromVerseNo, ToChapterNo, ToVerseNo, RefText) VALUES (3, 3, 27, 1, 1, 1, 2, 'مز 1: 1-2');
