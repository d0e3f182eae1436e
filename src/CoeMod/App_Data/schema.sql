-- The tables and columns the rank-list page's SQL names, in their plainest form (PostgreSQL).
CREATE TABLE IF NOT EXISTS collinfo (college_code text, collname text);
CREATE TABLE IF NOT EXISTS Course (Course_Id text, Course_Name text, Edu_Level text, Stream text, college_code text);
CREATE TABLE IF NOT EXISTS Department (Dept_Code text, Dept_Name text);
CREATE TABLE IF NOT EXISTS Degree (Degree_code text, Degree_name text, Course_Id text, Dept_Code text, college_code text);
CREATE TABLE IF NOT EXISTS Registration (Roll_No text, Reg_No text, Roll_Admit text, Stud_Name text, Batch_Year text,
    degree_code text, college_code text, Sections text, startdate date, penallymark numeric DEFAULT 0);
CREATE TABLE IF NOT EXISTS subjecttype (subtype_no text, subject_type text, batch_year text, edu_level text, degree_code text, semester int);
CREATE TABLE IF NOT EXISTS subject (subject_no text, subject_name text, subject_code text, subtype_no text, credit_points numeric, Parttype text);
CREATE TABLE IF NOT EXISTS ExamTotal (roll_no text, subject_no text, total numeric);
CREATE TABLE IF NOT EXISTS Exam_type (college_code text, Degree_code text, Part_Type text);
CREATE TABLE IF NOT EXISTS Partconfiguration (Configurationname text, Configurationvalue text);
CREATE TABLE IF NOT EXISTS Grade_master (college_code text, batch_year text, Degree_code text, Semester int, Exam_Year text,
    exam_month text, LabelPrefix text, Mark_Grade text, Frange numeric, Trange numeric, Credit_Points numeric);
CREATE TABLE IF NOT EXISTS Master_Settings (settings text, value text, usercode text);
CREATE TABLE IF NOT EXISTS New_InsControl (linkvalue text, linkName text, islinkstudent text);

DROP FUNCTION IF EXISTS Proc_Common_Marksfetch;
-- The batch's marks (the criteria, test date, pass percentage and grade settings are passed as the page passes them).
CREATE OR REPLACE FUNCTION Proc_Common_Marksfetch(college_code text, testdate text, batch_year text, criteria_no text,
    percent text, cert text, grade_cumulative text, "Credit_Points" text, semester text DEFAULT NULL)
RETURNS TABLE (roll_no text, subject_no text, semester int, total numeric) AS $$
    SELECT r.Roll_No, e.subject_no, t.semester, e.total
    FROM Registration r JOIN ExamTotal e ON e.roll_no = r.Roll_No JOIN subject s ON s.subject_no = e.subject_no
        JOIN subjecttype t ON t.subtype_no = s.subtype_no
    WHERE r.college_code = $1 AND r.Batch_Year = $3 AND ($9 IS NULL OR t.semester::text = $9)
$$ LANGUAGE sql;
