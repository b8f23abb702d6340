CREATE TABLE MyDataTable (
    ID int NOT NULL PRIMARY KEY,
    Text nvarchar(10) NOT NULL,
    ParentID int NULL REFERENCES MyDataTable (ID)
);
INSERT INTO MyDataTable (ID, Text, ParentID) VALUES
    (1, 'Root 1', NULL), (2, 'Root 2', NULL), (3, 'Root 3', NULL),
    (4, 'Item 1.1', 1), (5, 'Item 1.2', 1), (6, 'Item 1.3', 1),
    (7, 'Item 2.1', 2), (8, 'Item 1.1.1', 4), (9, 'Item 1.1.2', 4), (10, 'Item 2.1.1', 7);
