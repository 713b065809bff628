-- The shop's tables; run.sh and test.sh make App_Data/Database1.db from this file with sqlite3.
CREATE TABLE "bag" ("Id" INTEGER PRIMARY KEY, "Item_Num" TEXT, "image" TEXT, "description" TEXT, "price" TEXT);
CREATE TABLE "jewel" ("Id" INTEGER PRIMARY KEY, "Item_Num" TEXT, "image" TEXT, "description" TEXT, "price" TEXT);
CREATE TABLE "login" ("Id" INTEGER PRIMARY KEY, "user" TEXT, "password_" TEXT);
CREATE TABLE "report" ("Id" INTEGER PRIMARY KEY, "name" TEXT, "bill" INTEGER, "date" TEXT);
CREATE TABLE "shoe" ("Id" INTEGER PRIMARY KEY, "Item_Num" TEXT, "image" TEXT, "description" TEXT, "price" TEXT);
CREATE TABLE "shoppingCart" ("Id" INTEGER PRIMARY KEY, "userName" TEXT, "Item_Num" TEXT, "image" TEXT, "description" TEXT, "price" TEXT);
CREATE TABLE "watch" ("Id" INTEGER PRIMARY KEY, "Item_Num" TEXT, "image" TEXT, "description" TEXT, "price" TEXT);
