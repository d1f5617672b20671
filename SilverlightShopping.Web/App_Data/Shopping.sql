-- The shop's tables, with the lengths, NOT NULLs and keys of the client's entity attributes.
CREATE TABLE IF NOT EXISTS "Customers" (
    "CustomerID" serial PRIMARY KEY,
    "CustomerName" varchar(50) NOT NULL,
    "CustomerEmail" varchar(50) NOT NULL,
    "CustomerCountry" varchar(50) NOT NULL
);

CREATE TABLE IF NOT EXISTS "ShoppingItems" (
    "ItemID" serial PRIMARY KEY,
    "ItemName" varchar(50) NOT NULL,
    "ItemDescription" varchar(500) NOT NULL,
    "ItemColor" varchar(20) NOT NULL,
    "ItemPicture" varchar(50) NOT NULL,
    "ItemPrice" double precision NOT NULL,
    "Quantity" integer NOT NULL
);

CREATE TABLE IF NOT EXISTS "Orders" (
    "OrderID" serial PRIMARY KEY,
    "CustomerID" integer NOT NULL REFERENCES "Customers",
    "Items" integer NOT NULL REFERENCES "ShoppingItems",
    "ShippingDate" timestamp NOT NULL
);

CREATE TABLE IF NOT EXISTS sysdiagrams (
    diagram_id serial PRIMARY KEY,
    name varchar(128) NOT NULL,
    principal_id integer NOT NULL,
    version integer,
    definition bytea
);
