-- Test and sample data: two colleges, two degrees (B.Sc, B.Com) with three branches in college 13, batch 2024,
-- two semesters, Part I and Part II subjects, grade ranges and one tie in each semester, a part configuration row for a degree not listed,
-- and one student with no penalty mark; no 'Total Mark Formula' setting,
-- so Total Secured Marks starts unticked in Column Order.
TRUNCATE collinfo, Course, Department, Degree, Registration, subjecttype, subject, ExamTotal, Exam_type, Partconfiguration, Grade_master, Master_Settings, New_InsControl;
INSERT INTO collinfo VALUES ('13', 'Alpha College'), ('14', 'Beta College');
INSERT INTO Course VALUES ('C1', 'B.Sc', 'UG', 'Day', '13'), ('C2', 'B.Com', 'UG', 'Day', '13'), ('C3', 'B.A', 'UG', 'Day', '14');
INSERT INTO Department VALUES ('D1', 'Physics'), ('D2', 'Chemistry'), ('D3', 'Commerce'), ('D4', 'History');
INSERT INTO Degree VALUES ('101', 'B.Sc Physics', 'C1', 'D1', '13'), ('102', 'B.Sc Chemistry', 'C1', 'D2', '13'),
    ('103', 'B.Com Commerce', 'C2', 'D3', '13'), ('201', 'B.A History', 'C3', 'D4', '14');
INSERT INTO Registration VALUES ('R1', 'REG1', 'AD1', 'Anu', '2024', '101', '13', 'Part II A', '2024-06-01', 0),
    ('R2', 'REG2', 'AD2', 'Bala', '2024', '101', '13', 'Part II A', '2024-06-01', 5),
    ('R3', 'REG3', 'AD3', 'Chitra', '2024', '101', '13', 'Part II B', '2024-06-01', 0),
    ('R4', 'REG4', 'AD4', 'Devi', '2024', '102', '13', '', '2024-06-01', NULL),
    ('R5', 'REG5', 'AD5', 'Ezhil', '2024', '201', '14', '', '2024-06-01', 0);
INSERT INTO subjecttype VALUES ('T1', 'Core', '2024', 'UG', '101', 1), ('T2', 'Core', '2024', 'UG', '101', 2),
    ('T3', 'Language', '2024', 'UG', '101', 1), ('T4', 'Core', '2024', 'UG', '102', 1), ('T5', 'Core', '2024', 'UG', '201', 1);
INSERT INTO subject VALUES ('S1', 'Mechanics', 'PH101', 'T1', 4, 'I'), ('S2', 'Optics', 'PH102', 'T1', 2, 'I'),
    ('S3', 'Waves', 'PH201', 'T2', 3, 'I'), ('S4', 'Tamil', 'LT101', 'T3', 2, 'II'), ('S5', 'Organic', 'CH101', 'T4', 3, 'I'),
    ('S6', 'Ancient History', 'HI101', 'T5', 4, 'I');
INSERT INTO ExamTotal VALUES ('R1', 'S1', 80), ('R1', 'S2', 70), ('R2', 'S1', 70), ('R2', 'S2', 80), ('R3', 'S1', 60), ('R3', 'S2', 60),
    ('R1', 'S3', 50), ('R2', 'S3', 65), ('R3', 'S3', 65), ('R4', 'S5', 90), ('R5', 'S6', 55),
    ('R1', 'S4', 60), ('R2', 'S4', 75), ('R3', 'S4', 75);
INSERT INTO Exam_type VALUES ('13', '101', 'I'), ('13', '101', 'II'), ('13', '102', 'I'), ('13', '103', 'I'), ('14', '201', 'I'), ('14', '201', 'II');
INSERT INTO Partconfiguration VALUES ('Part-Degree-104-PartII', 'II');
INSERT INTO Grade_master (college_code, batch_year, Degree_code, Semester, Mark_Grade, Frange, Trange, Credit_Points)
    SELECT '13', '2024', d, 1, g, f, t, p FROM (VALUES ('101'), ('102')) AS degrees(d),
    (VALUES ('O', 90, 100, 10), ('A', 75, 89, 8), ('B', 60, 74, 6), ('C', 0, 59, 4)) AS ranges(g, f, t, p);
