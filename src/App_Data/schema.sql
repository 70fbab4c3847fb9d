-- Tables and procedures of the BVLDB database
create table patientlocation (id int identity(1,1) primary key, location nvarchar(100) not null)
create table patient_condition (id int identity(1,1) primary key, Condition nvarchar(100) not null)
create table adminlogin (id int identity(1,1) primary key, username nvarchar(50) not null, password nvarchar(50) not null, Logintime datetime null)
create table critical_care (id int identity(1,1) primary key, name nvarchar(100), phone_number nvarchar(20), location nvarchar(100), patientcondition nvarchar(100), service nvarchar(50) not null)
create table AmbulanceServices (id int identity(1,1) primary key, Name nvarchar(100), phonenumber nvarchar(20), location nvarchar(100))
create table Contectus (id int identity(1,1) primary key, fullname nvarchar(100) not null, phonenumber nvarchar(20) not null, location nvarchar(100) not null, patientcondition nvarchar(100))
create table Medical_Equipment_On_Rent (id int identity(1,1) primary key, equipmentname nvarchar(100) not null, rentprice nvarchar(50) not null, equipmentimage nvarchar(300) not null)
create table BookEqupment (id int identity(1,1) primary key, customer_name nvarchar(100) not null, phonenumber nvarchar(20) not null, customer_location nvarchar(100) not null, equipmentid int not null, equipmentname nvarchar(100) not null)
GO
create procedure Adminlogin
as
select id, username, password, Logintime from adminlogin
GO
