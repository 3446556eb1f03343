-- Sample rows for Dictionaries.db, standing in for the real database (see README).
INSERT INTO "Encyclopedia" (Id, Words, Description) VALUES (1, 'الإيمان', 'الإيمان هو الثقة بما يرجى والإيقان بأمور لا ترى.
بدونه لا يمكن إرضاء الله.');
INSERT INTO "Encyclopedia" (Id, Words, Description) VALUES (2, 'أورشليم', 'مدينة الملك العظيم، فيها صلب المسيح وقام.');
INSERT INTO "Encyclopedia" (Id, Words, Description) VALUES (3, 'بيت لحم', 'قرية في اليهودية ولد فيها المسيح.');

INSERT INTO "Dictionaries" (Id, Words, Description) VALUES (1, 'آدم', 'الإنسان الأول الذي خلقه الله من تراب الأرض.');
INSERT INTO "Dictionaries" (Id, Words, Description) VALUES (2, 'إبراهيم', 'أبو الآباء وخليل الله.');
INSERT INTO "Dictionaries" (Id, Words, Description) VALUES (3, 'الكلمة', 'لقب للابن في إنجيل يوحنا.');

INSERT INTO "Theology" (Id, Words, Description) VALUES (1, 'الثالوث القدوس', '<p>إله واحد مثلث الأقانيم: الآب والابن والروح القدس.</p>');
INSERT INTO "Theology" (Id, Words, Description) VALUES (2, 'التجسد', '<p>اتحاد اللاهوت بالناسوت في شخص المسيح.</p>');

INSERT INTO "QAs" (Id, Question, Answer) VALUES (1, 'ما هو الإيمان؟', 'الثقة بما يرجى والإيقان بأمور لا ترى.');
INSERT INTO "QAs" (Id, Question, Answer) VALUES (2, 'متى نصوم صوم يونان؟', 'قبل الصوم الكبير بأسبوعين.');
