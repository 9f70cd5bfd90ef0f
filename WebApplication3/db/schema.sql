-- Database of WebApplication3 (MariaDB): the rows that WebForm1 and WebForm2 show, through
-- procedure p_test, and the site's user. Safe to run again: it replaces what it made before.
CREATE DATABASE IF NOT EXISTS Pck_UserViews;
USE Pck_UserViews;

-- SUBJECT is the label of a row; every later column is one number per series.
CREATE OR REPLACE TABLE test_scores (
	id INT NOT NULL PRIMARY KEY,
	SUBJECT VARCHAR(50) NOT NULL,
	Term1 INT NOT NULL,
	Term2 INT NOT NULL,
	Term3 INT NOT NULL
);
INSERT INTO test_scores (id, SUBJECT, Term1, Term2, Term3) VALUES
	(1, 'Mathematics', 72, 80, 85),
	(2, 'Physics', 64, 70, 78),
	(3, 'Chemistry', 58, 66, 71),
	(4, 'History', 81, 77, 83),
	(5, 'English', 69, 74, 90);

-- SUBJECT first, then the numeric columns.
CREATE OR REPLACE PROCEDURE p_test()
	SELECT SUBJECT, Term1, Term2, Term3 FROM test_scores ORDER BY id;

-- The site's user (its password is in Web.config's OTWT_DBConnStr).
CREATE USER IF NOT EXISTS 'webapp'@'localhost' IDENTIFIED BY 'webapp-pw';
CREATE USER IF NOT EXISTS 'webapp'@'127.0.0.1' IDENTIFIED BY 'webapp-pw';
ALTER USER 'webapp'@'localhost' IDENTIFIED BY 'webapp-pw';
ALTER USER 'webapp'@'127.0.0.1' IDENTIFIED BY 'webapp-pw';
GRANT SELECT, EXECUTE ON Pck_UserViews.* TO 'webapp'@'localhost';
GRANT SELECT, EXECUTE ON Pck_UserViews.* TO 'webapp'@'127.0.0.1';
