-- Stand-in for SQL Server's built-ins the page's SQL uses, so that its queries run unchanged on PostgreSQL:
-- isnull(a,b), len(s) and + on text.
DROP FUNCTION IF EXISTS isnull(anyelement, anyelement);
CREATE OR REPLACE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible AS 'SELECT coalesce($1, $2)' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION len(text) RETURNS integer AS 'SELECT length(rtrim($1))' LANGUAGE sql IMMUTABLE;
CREATE OR REPLACE FUNCTION text_plus(text, text) RETURNS text AS 'SELECT $1 || $2' LANGUAGE sql IMMUTABLE;
DROP OPERATOR IF EXISTS + (text, text);
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = text_plus);
