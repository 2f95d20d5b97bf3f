CREATE TABLE Admins (
  Id integer PRIMARY KEY AUTOINCREMENT,
  name nvarchar,
  email nvarchar,
  password nvarchar,
  contect_number nvarchar,
  address nvarchar,
  Image nvarchar,
  T_C nvarchar,
  admin_type int NOT NULL,
  created_At datetime NOT NULL,
  updated_At datetime NOT NULL,
  is_Active int NOT NULL
);
CREATE TABLE Ads (
  Id integer PRIMARY KEY AUTOINCREMENT,
  title nvarchar,
  description nvarchar,
  date_of_post datetime NOT NULL,
  date_of_done datetime NOT NULL,
  image nvarchar,
  user_id int,
  admin_id int NOT NULL,
  attachment_status int,
  status_id int,
  created_at datetime NOT NULL,
  updated_at datetime NOT NULL,
  is_Active int NOT NULL
);
CREATE TABLE Status (
  Id integer PRIMARY KEY AUTOINCREMENT,
  Status nvarchar,
  created_At datetime NOT NULL,
  updated_At datetime NOT NULL,
  is_Active int NOT NULL
);
CREATE TABLE Users (
  Id integer PRIMARY KEY AUTOINCREMENT,
  name nvarchar,
  email nvarchar,
  password nvarchar,
  contect_number nvarchar,
  province nvarchar,
  city nvarchar,
  image nvarchar,
  T_C nvarchar,
  created_At datetime NOT NULL,
  updated_At datetime NOT NULL,
  is_Active int NOT NULL
);
