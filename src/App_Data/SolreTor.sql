CREATE TABLE Summary
(
    SummaryID int IDENTITY(1,1) PRIMARY KEY,
    SummaryLocation varchar(50),
    SummaryCategory varchar(50),
    SummaryDescription varchar(200),
    SummaryDate datetime,
    SummaryAmount int,
    IsActive bit,
    Account varchar(50)
)
GO
CREATE TABLE UpdateDetails
(
    SummaryId int,
    SummaryLocation varchar(50),
    SummaryCategory varchar(50),
    SummaryDescription varchar(200),
    SummaryDate datetime,
    SummaryAmount int,
    Account varchar(50),
    UpdateDate datetime
)
GO
CREATE PROCEDURE ConsolidatedReport @Location varchar(50), @Category varchar(50), @Description varchar(200), @Account varchar(50), @Dt varchar(10)
AS
SELECT SummaryLocation, SummaryCategory, SummaryDescription, SummaryDate, SummaryAmount, Account
FROM Summary
WHERE IsActive = 1
    AND YEAR(SummaryDate) = YEAR(@Dt) AND MONTH(SummaryDate) = MONTH(@Dt) AND DAY(SummaryDate) = DAY(@Dt)
    AND (@Location = 'Select' OR SummaryLocation = @Location)
    AND (@Category = 'Select' OR SummaryCategory = @Category)
    AND (@Description = 'Select' OR SummaryDescription = @Description)
    AND (@Account = 'Select' OR Account = @Account)
GO
CREATE PROCEDURE getSummaryReport_Monthly @Dt varchar(10)
AS
SELECT SummaryLocation, SummaryCategory, SUM(SummaryAmount) AS SummaryAmount
FROM Summary
WHERE IsActive = 1 AND YEAR(SummaryDate) = YEAR(@Dt) AND MONTH(SummaryDate) = MONTH(@Dt)
GROUP BY SummaryLocation, SummaryCategory
GO
CREATE PROCEDURE getSummaryReport_Yearly @Dt varchar(10)
AS
SELECT SummaryLocation, SummaryCategory, SUM(SummaryAmount) AS SummaryAmount
FROM Summary
WHERE IsActive = 1 AND YEAR(SummaryDate) = YEAR(@Dt)
GROUP BY SummaryLocation, SummaryCategory
GO
