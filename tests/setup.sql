-- For the tests (run as root by ./test after the schema): a database of their own, where the
-- site's user makes the tables and procedures that ExecuteProcedure's tests run.
CREATE DATABASE IF NOT EXISTS Pck_UserViews_Test;
GRANT ALL ON Pck_UserViews_Test.* TO 'webapp'@'localhost';
GRANT ALL ON Pck_UserViews_Test.* TO 'webapp'@'127.0.0.1';
