-- Sample rows for Explain.db, standing in for the real database (see README).
INSERT INTO "Explain1" (Id, BookId, ChapterNo, Text) VALUES (1, 1, 1, '<b>في البدء</b>: قبل كل زمان كان الله، وبكلمته خلق كل شيء.');
INSERT INTO "Explain1" (Id, BookId, ChapterNo, Text) VALUES (2, 50, 1, 'الكلمة هو الابن الأزلي، واحد مع الآب في الجوهر.');

INSERT INTO "Explain2" (Id, BookId, ChapterNo, Text) VALUES (1, 1, 1, '<span style=''font-family:"Courier New"''>خلق</span>: الفعل يدل على الخلق من العدم.');

INSERT INTO "Explain3" (Id, BookId, ChapterNo, Text) VALUES (1, 1, 1, 'يرى الآباء في نور اليوم الأول إشارة إلى المسيح نور العالم.');
